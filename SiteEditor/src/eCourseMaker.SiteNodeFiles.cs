/*
 * Creates the files for a node just added to the course navigation tree and rewrites the site's
 * menu pages to match. CreateFileByNodeAdd either builds a level-1 section folder from the sModel
 * template or copies a template page into the section folder for a deeper node. It then rewrites
 * the comma-separated Tag of the new node, and of its parent and section ancestor when the node is
 * a first child, and calls UpdateHtmlFile. Last, it updates the path text box and the
 * Program.currentNode values. UpdateHtmlFile either regenerates the menus in index.html,
 * include\header.shtml and the section's frame page, or hands off to UpdateIndex and
 * UpdateFrameFile. All of this relies on the Tag layout level,text,navType,folder,href,design and
 * on Program.currentSitePath.
 */
namespace SiteEditor
{
    using CommonLib;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    public partial class eCourseMaker : Office2007RibbonForm
    {
        /// <summary>
        /// tvNDid is the tree level of the new node (1 for a section, 2 or 3 below it), and
        /// navDesign 1 means the node gets no page of its own. The incoming folderPath and filePath
        /// are overwritten on most paths. When a level-1 folder already exists, only the UI block
        /// at the end runs.
        /// </summary>
        private void CreateFileByNodeAdd(Node tvND, int tvNDid, string tvNDnavType, string folderPath, string filePath, string tvNDnavText, string navFileName, int navDesign)
        {
            Node parentNode;
            Node sectionNode;
            string[] parentHrefParts;
            string[] sectionFields;
            string sectionHref;
            string[] sectionHrefParts;
            bool copied;
            libBase lib = new libBase();
            string currentSitePath = Program.currentSitePath;

            if (tvNDid == 1)
            {
                string modelFolder = currentSitePath + @"\sModel\";
                string sectionFolder = Program.currentSitePath + @"\s" + navFileName;

                // An existing section folder is left untouched: the Tag is not rewritten and
                // UpdateHtmlFile is not called.
                if (!Directory.Exists(sectionFolder))
                {
                    Directory.CreateDirectory(sectionFolder);
                    // The absolute section folder becomes Tag field 3, which deeper nodes later
                    // read to place their pages.
                    folderPath = sectionFolder;
                    bool modelCopied = lib.copyDirectory(modelFolder, sectionFolder, false);

                    if (modelCopied)
                    {
                        string frameFileName = "s" + navFileName + "_frame.html";
                        string sourceFileName = sectionFolder + @"\xxx_frame.html";
                        string destFileName = sectionFolder + @"\" + frameFileName;
                        // The template's frame page is renamed per section. For navFileName "01"
                        // the folder is site\s01 and the frame is s01_frame.html, the same path
                        // UpdateHtmlFile rebuilds later.
                        File.Move(sourceFileName, destFileName);

                        // filePath is only rebuilt for the "model1" nav type; for any other type
                        // the caller's filePath is stored unchanged.
                        if (Program.currentSiteNavType == "model1")
                        {
                            if (navDesign == 1)
                            {
                                // The href keeps the frame page plus a url= query, for example
                                // s01\s01_frame.html?url=xxx.html. Later code swaps only the part
                                // after '=' when a first child is added.
                                filePath = "s" + navFileName + @"\" + frameFileName + "?url=xxx.html";
                            }
                            else
                            {
                                // With its own page, the section gets a copy of the template named
                                // after navFileName, for example s01\01.html.
                                lib.copyFile(modelFolder + @"\xxx.html", sectionFolder + @"\" + navFileName + ".html");
                                filePath = "s" + navFileName + @"\" + frameFileName + "?url=" + navFileName + ".html";
                            }
                        }

                        // Fields are read back by position with Split(','), so a comma inside the
                        // text or a path would shift every later field.
                        tvND.Tag = tvNDid + "," + tvNDnavText + "," + tvNDnavType + "," + folderPath + "," + filePath + "," + navDesign;
                        this.UpdateHtmlFile(tvND, navFileName, tvNDid.ToString(), navDesign.ToString());
                    }
                }
            }
            else
            {
                // Every page below a section is a copy of the same template and sits flat in the
                // section folder, whatever its depth.
                string templatePage = (currentSitePath + @"\sModel\") + "xxx.html";

                // Walks up to the level-1 ancestor, whose folder holds every page of the section.
                // If no ancestor has id "1", sectionNode becomes null and the loop throws.
                for (sectionNode = this.select_node.Parent; sectionNode.Tag.ToString().Split(new char[] { ',' })[0] != "1"; sectionNode = sectionNode.Parent)
                {
                }

                // The parent and section are reached through this.select_node, while the
                // first-child checks below compare against tvND under that parent.
                string path = sectionNode.Tag.ToString().Split(new char[] { ',' })[3] + @"\" + navFileName + ".html";
                folderPath = sectionNode.Tag.ToString().Split(new char[] { ',' })[3];
                parentNode = this.select_node.Parent;
                string parentLevel = parentNode.Tag.ToString().Split(new char[] { ',' })[0];
                string parentText = parentNode.Tag.ToString().Split(new char[] { ',' })[1];
                string parentNavType = parentNode.Tag.ToString().Split(new char[] { ',' })[2];
                string parentFolder = parentNode.Tag.ToString().Split(new char[] { ',' })[3];
                string parentHref = parentNode.Tag.ToString().Split(new char[] { ',' })[4];
                string parentDesign = parentNode.Tag.ToString().Split(new char[] { ',' })[5];

                // In design 1 the node has no page, so its href is xxx.html. The first-child
                // branches below retarget the ancestors to that page.
                if (navDesign == 1)
                {
                    filePath = "xxx.html";
                    // A level-2 node's parent is the section, whose href carries a url= query.
                    // Only the text after '=' is replaced: s01\s01_frame.html?url=a.html becomes
                    // s01\s01_frame.html?url=xxx.html. If there is no '=', "=xxx.html" is appended
                    // to the whole href.
                    if (tvNDid == 2)
                    {
                        if (parentNode.Nodes[0] == tvND)
                        {
                            parentDesign = "1";
                            parentHrefParts = parentHref.Split(new char[] { '=' });
                            parentHref = parentHrefParts[0] + "=xxx.html";
                            parentNode.Tag = parentLevel + "," + parentText + "," + parentNavType + "," + parentFolder + "," + parentHref + "," + parentDesign;
                        }
                    }
                    else if (tvNDid == 3)
                    {
                        // A level-3 node's parent is a level-2 node whose href is a plain page
                        // name, so it is replaced outright and its design is set to 1.
                        if (parentNode.Nodes[0] == tvND)
                        {
                            parentDesign = "1";
                            parentHref = "xxx.html";
                            parentNode.Tag = parentLevel + "," + parentText + "," + parentNavType + "," + parentFolder + "," + parentHref + "," + parentDesign;
                        }

                        // Only when the new node is the first child of the section's first child
                        // does the section's own url= target change as well.
                        if ((sectionNode.Nodes[0] == parentNode) && (parentNode.Nodes[0] == tvND))
                        {
                            sectionFields = sectionNode.Tag.ToString().Split(new char[] { ',' });
                            sectionHrefParts = sectionNode.Tag.ToString().Split(new char[] { ',' })[4].Split(new char[] { '=' });
                            sectionHref = sectionHrefParts[0] + "=xxx.html";
                            sectionNode.Tag = sectionFields[0] + "," + sectionFields[1] + "," + sectionFields[2] + "," + sectionFields[3] + "," + sectionHref + ",1";
                        }
                    }

                    // A node at the deepest level allowed by Program.currentSiteNavCount can never
                    // have children, so design 1 is overridden to 0 and a page is created for it
                    // anyway.
                    if (tvNDid == Program.currentSiteNavCount)
                    {
                        navDesign = 0;
                        copied = lib.copyFile(templatePage, path);

                        if (copied)
                        {
                            // If the copy fails, filePath stays xxx.html and the ancestors keep
                            // the xxx.html targets set just above.
                            filePath = navFileName + ".html";
                            if (tvNDid == 2)
                            {
                                if (parentNode.Nodes[0] == tvND)
                                {
                                    parentDesign = "1";
                                    parentHrefParts = parentHref.Split(new char[] { '=' });
                                    parentHref = parentHrefParts[0] + "=" + navFileName + ".html";
                                    parentNode.Tag = parentLevel + "," + parentText + "," + parentNavType + "," + parentFolder + "," + parentHref + "," + parentDesign;
                                }
                            }
                            else if (tvNDid == 3)
                            {
                                if (parentNode.Nodes[0] == tvND)
                                {
                                    parentDesign = "1";
                                    parentHref = navFileName + ".html";
                                    parentNode.Tag = parentLevel + "," + parentText + "," + parentNavType + "," + parentFolder + "," + parentHref + "," + parentDesign;
                                }

                                if ((sectionNode.Nodes[0] == parentNode) && (parentNode.Nodes[0] == tvND))
                                {
                                    sectionFields = sectionNode.Tag.ToString().Split(new char[] { ',' });
                                    sectionHrefParts = sectionNode.Tag.ToString().Split(new char[] { ',' })[4].Split(new char[] { '=' });
                                    sectionHref = sectionHrefParts[0] + "=" + navFileName + ".html";
                                    sectionNode.Tag = sectionFields[0] + "," + sectionFields[1] + "," + sectionFields[2] + "," + sectionFields[3] + "," + sectionHref + ",1";
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In design 0 the page is always copied from the template, and on success the
                    // same first-child retargeting runs, pointing at navFileName.html instead.
                    copied = lib.copyFile(templatePage, path);

                    if (copied)
                    {
                        filePath = navFileName + ".html";
                        if (tvNDid == 2)
                        {
                            if (parentNode.Nodes[0] == tvND)
                            {
                                parentDesign = "1";
                                parentHrefParts = parentHref.Split(new char[] { '=' });
                                parentHref = parentHrefParts[0] + "=" + navFileName + ".html";
                                parentNode.Tag = parentLevel + "," + parentText + "," + parentNavType + "," + parentFolder + "," + parentHref + "," + parentDesign;
                            }
                        }
                        else if (tvNDid == 3)
                        {
                            if (parentNode.Nodes[0] == tvND)
                            {
                                parentDesign = "1";
                                parentHref = navFileName + ".html";
                                parentNode.Tag = parentLevel + "," + parentText + "," + parentNavType + "," + parentFolder + "," + parentHref + "," + parentDesign;
                            }

                            if ((sectionNode.Nodes[0] == parentNode) && (parentNode.Nodes[0] == tvND))
                            {
                                sectionFields = sectionNode.Tag.ToString().Split(new char[] { ',' });
                                sectionHrefParts = sectionNode.Tag.ToString().Split(new char[] { ',' })[4].Split(new char[] { '=' });
                                sectionHref = sectionHrefParts[0] + "=" + navFileName + ".html";
                                sectionNode.Tag = sectionFields[0] + "," + sectionFields[1] + "," + sectionFields[2] + "," + sectionFields[3] + "," + sectionHref + ",1";
                            }
                        }
                    }
                }

                // For levels below 1, Tag field 3 is the section folder, not a subfolder of the
                // parent.
                tvND.Tag = tvNDid + "," + tvNDnavText + "," + tvNDnavType + "," + folderPath + "," + filePath + "," + navDesign;
                this.UpdateHtmlFile(tvND, navFileName, tvNDid.ToString(), navDesign.ToString());
            }

            // In design 1 the browse button is disabled and the shown path is the section's
            // xxx.html. Otherwise the node's own page is shown and browsing is allowed.
            if (navDesign == 1)
            {
                this.txtNodeName.ReadOnly = false;
                this.btnBrowser.Enabled = false;
                this.txtFilePath.Text = folderPath + @"\xxx.html";
                this.txtFilePath.ReadOnly = true;
                Program.currentNodeText = tvNDnavText;
                Program.currentNodeFilePath = folderPath + @"\xxx.html";
            }
            else
            {
                this.txtNodeName.ReadOnly = false;
                this.btnBrowser.Enabled = true;
                this.txtFilePath.Text = folderPath + @"\" + navFileName + ".html";
                this.txtFilePath.ReadOnly = true;
                Program.currentNodeText = tvNDnavText;
                Program.currentNodeFilePath = folderPath + @"\" + navFileName + ".html";
            }
        }

        /// <summary>
        /// Only levels "1", "2" and "3" do anything; any other tvNDid leaves every file unchanged.
        /// </summary>
        private void UpdateHtmlFile(Node addNd, string navFileName, string tvNDid, string navDesign)
        {
            libBase lib = new libBase();
            StringBuilder indexMenu = new StringBuilder();
            StringBuilder headerMenu = new StringBuilder();

            // Adding a section rebuilds the whole top menu from scratch rather than inserting one
            // entry.
            if (tvNDid == "1")
            {
                NodeCollection nodes = this.tvCourseNav.Nodes;
                Node homeNode = null;
                // Each root whose level field is "0" contributes its children, so two such roots
                // would both be appended to the menus.
                foreach (Node rootNode in nodes)
                {
                    if (rootNode.Tag.ToString().Split(new char[] { ',' })[0] == "0")
                    {
                        homeNode = rootNode;
                        if (homeNode.Nodes.Count > 0)
                        {
                            int i = 0;

                            while (i < homeNode.Nodes.Count)
                            {
                                Node sectionNode = homeNode.Nodes[i];
                                string tag = sectionNode.Tag.ToString();
                                string[] fields = tag.Split(new char[] { ',' });
                                string level = fields[0];
                                string navText = fields[1];
                                string navType = fields[2];
                                string folder = fields[3];
                                string href = fields[4];
                                // Hrefs are stored with Windows separators and turned into URL
                                // slashes only here.
                                href = href.Replace(@"\", "/");
                                string navId = string.Empty;
                                int number = i + 1;

                                // IDs are zero-padded to two digits: i = 0 gives nav01 and i = 11
                                // gives nav12. They must match the change_Class argument written
                                // into frame pages below.
                                if (number < 10)
                                {
                                    navId = "nav0" + number.ToString();
                                }
                                else
                                {
                                    navId = "nav" + number.ToString();
                                }

                                // Only the first section is marked li_action in index.html; every
                                // header entry is li_normal.
                                if (i == 0)
                                {
                                    // A level-1 node with navType "3" opens a fixed popup page
                                    // instead of linking to its href.
                                    if ((level == "1") && (navType == "3"))
                                    {
                                        indexMenu.Append(" \r\n<li class=\"li_action\" id=\"" + navId + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + navText + "</a></li>");
                                        headerMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + navId + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + navText + "</a></li>");
                                    }
                                    else
                                    {
                                        // The full text goes in the title attribute, while the
                                        // visible link text comes from lib.getStr(navText, 8,
                                        // false).
                                        indexMenu.Append(" \r\n<li class=\"li_action\" id=\"" + navId + "\"><a href=\"" + href + "\" title=\"" + navText + "\">" + lib.getStr(navText, 8, false) + "</a></li>");
                                        // Header links are prefixed with ../ so they resolve from
                                        // a folder one level below the site root.
                                        headerMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + navId + "\"><a href=\"../" + href + "\" title=\"" + navText + "\">" + lib.getStr(navText, 8, false) + "</a></li>");
                                    }
                                }
                                else if ((level == "1") && (navType == "3"))
                                {
                                    indexMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + navId + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + navText + "</a></li>");
                                    headerMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + navId + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + navText + "</a></li>");
                                }
                                else
                                {
                                    indexMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + navId + "\"><a href=\"" + href + "\" title=\"" + navText + "\">" + lib.getStr(navText, 8, false) + "</a></li>");
                                    headerMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + navId + "\"><a href=\"../" + href + "\" title=\"" + navText + "\">" + lib.getStr(navText, 8, false) + "</a></li>");
                                }

                                ++i;
                            }
                        }
                    }
                }
                string indexPath = Program.currentSitePath + @"\index.html";
                // The index is read fully and closed before being reopened with FileMode.Create,
                // which truncates it, so the replacement text is written into an emptied file.
                FileStream stream = new FileStream(indexPath, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                string input = reader.ReadToEnd();
                string menuStart = "<ul>";
                string menuEnd = "</ul>";
                // Lookbehind and lookahead keep the markers and lazily replace what lies between
                // each "<ul>" and the next "</ul>". Regex.Replace changes every such list in
                // index.html, not just the first.
                input = Regex.Replace(input, "(?<=(" + menuStart + "))[.\\s\\S]*?(?=(" + menuEnd + "))", indexMenu.ToString());
                reader.Close();
                stream.Close();
                FileStream stream2 = new FileStream(indexPath, FileMode.Create, FileAccess.Write);
                StreamWriter writer = new StreamWriter(stream2, Encoding.GetEncoding("utf-8"));
                writer.Write(input);
                writer.Flush();
                writer.Close();
                writer.Dispose();
                stream2.Dispose();
                string headerPath = Program.currentSitePath + @"\include\header.shtml";
                FileStream stream3 = new FileStream(headerPath, FileMode.Open, FileAccess.Read);
                StreamReader reader2 = new StreamReader(stream3, Encoding.GetEncoding("utf-8"));
                string headerHtml = reader2.ReadToEnd();
                string fnavStart = "<div id=\"fnav\">";
                string fnavEnd = "</div>";
                // The content between the fnav div start and the first following "</div>" is
                // replaced with a freshly wrapped ul holding the header menu.
                headerHtml = Regex.Replace(headerHtml, "(?<=(" + fnavStart + "))[.\\s\\S]*?(?=(" + fnavEnd + "))", "\r\n<ul>" + headerMenu.ToString() + "\r\n</ul>\r\n");
                reader2.Close();
                stream3.Close();
                FileStream stream4 = new FileStream(headerPath, FileMode.Create, FileAccess.Write);
                StreamWriter writer2 = new StreamWriter(stream4, Encoding.GetEncoding("utf-8"));
                writer2.Write(headerHtml);
                writer2.Flush();
                writer2.Close();
                writer2.Dispose();
                stream4.Dispose();
                // This path matches the rename done when the section folder was created, so that
                // folder and frame must already exist or FileStream throws.
                string framePath = Program.currentSitePath + @"\s" + navFileName + @"\s" + navFileName + "_frame.html";
                FileStream stream5 = new FileStream(framePath, FileMode.Open, FileAccess.Read);
                StreamReader reader3 = new StreamReader(stream5, Encoding.GetEncoding("utf-8"));
                string frameHtml = reader3.ReadToEnd();
                string treeStart = "<ul id=\"Tree2\">";
                string treeEnd = "</ul>";
                string replacement = string.Empty;

                // In design 0 the frame's Tree2 list gets a single active item linking the
                // section's own page. In design 1 the list is emptied.
                if (navDesign == "0")
                {
                    replacement = "<li class=\"Menu1_Active\"><span><a href=\"" + navFileName + ".html\" title=\"" + addNd.Text + "\">" + lib.getStr(addNd.Text, 0x10, true) + "</a></span></li>";
                }

                frameHtml = Regex.Replace(frameHtml, "(?<=(" + treeStart + "))[.\\s\\S]*?(?=(" + treeEnd + "))", replacement);
                string titleStart = "<title>";
                string titleEnd = "</title>";
                string newValue = Program.currentCourseName;
                // The frame's title is set to the course name.
                frameHtml = Regex.Replace(frameHtml, "(?<=(" + titleStart + "))[.\\s\\S]*?(?=(" + titleEnd + "))", newValue);
                string changeClassStart = "change_Class";
                string changeClassEnd = ";";
                string changeClassArg = string.Empty;
                // addNd.Index is the section's position among its siblings. Index 2 gives
                // change_Class('nav03'), the same ID built for it in the menus above, and the
                // regex replaces whatever sits between "change_Class" and the next ";".
                int index = addNd.Index + 1;

                if (index < 10)
                {
                    changeClassArg = "('nav0" + index.ToString() + "')";
                }
                else
                {
                    changeClassArg = "('nav" + index.ToString() + "')";
                }

                frameHtml = Regex.Replace(frameHtml, "(?<=(" + changeClassStart + "))[.\\s\\S]*?(?=(" + changeClassEnd + "))", changeClassArg);
                reader3.Close();
                stream5.Close();
                FileStream stream6 = new FileStream(framePath, FileMode.Create, FileAccess.Write);
                StreamWriter writer3 = new StreamWriter(stream6, Encoding.GetEncoding("utf-8"));
                writer3.Write(frameHtml);
                writer3.Flush();
                writer3.Close();
                writer3.Dispose();
                stream6.Dispose();
                return;
            }
            else
            {
                // Deeper nodes refresh only their own section's frame file, located through the
                // same level-"1" ancestor walk used when the page was created.
                Node sectionNode;
                for (sectionNode = addNd.Parent; sectionNode.Tag.ToString().Split(new char[] { ',' })[0] != "1"; sectionNode = sectionNode.Parent)
                {
                }

                if (tvNDid == "2")
                {
                    // A first child under a section changes the section's href, so the index menus
                    // are regenerated before the frame.
                    if (addNd.Parent.Nodes[0] == addNd)
                    {
                        this.UpdateIndex();
                        this.UpdateFrameFile(sectionNode);
                        return;
                    }
                    else
                    {
                        this.UpdateFrameFile(sectionNode);
                        return;
                    }
                }
                else if (tvNDid == "3")
                {
                    // A level-3 node changes the section's href only when it heads the section's
                    // first branch, matching the retargeting done in CreateFileByNodeAdd.
                    if ((sectionNode.Nodes[0] == addNd.Parent) && (addNd.Parent.Nodes[0] == addNd))
                    {
                        this.UpdateIndex();
                        this.UpdateFrameFile(sectionNode);
                        return;
                    }
                    else
                    {
                        this.UpdateFrameFile(sectionNode);
                        return;
                    }
                }
            }
        }

        private void EditFile(int curLine, string newLineValue, string path)
        {
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            string line = reader.ReadLine();
            StringBuilder builder = new StringBuilder();
            int lineNumber = 1;

            while (line != null)
            {
                // Every line, including the last, is written back with a CRLF ending, whatever the
                // file used before.
                builder.Append(line + "\r\n");
                if (lineNumber != (curLine - 1))
                {
                    line = reader.ReadLine();
                }
                else
                {
                    // If the line being replaced is past the end of the file, this read returns
                    // null and newLineValue is still appended as a new last line.
                    reader.ReadLine();
                    line = newLineValue;
                }
                lineNumber++;
            }

            reader.Close();
            stream.Close();

            // FileMode.Create truncates the file. Because the writer is given no encoding,
            // StreamWriter uses UTF-8 without a byte-order mark.
            FileStream stream2 = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(stream2);

            writer.Write(builder.ToString());
            writer.Close();
            stream.Close();
        }
    }
}
