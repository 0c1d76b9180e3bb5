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
        /// Creates the files for a newly added entry at level tvNDid (1, 2 or 3), stores its tag
        /// and rebuilds the menus. A tag has six comma-separated fields: id, text, nav type,
        /// folder, file path, design. Every reader splits it by position, so a comma in tvNDnavText
        /// shifts the later fields.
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

                // If the folder already exists, the level-1 branch does nothing: no files, no tag
                // and no menu update. Only the form fields below change.
                if (!Directory.Exists(sectionFolder))
                {
                    Directory.CreateDirectory(sectionFolder);
                    folderPath = sectionFolder;
                    bool modelCopied = lib.copyDirectory(modelFolder, sectionFolder, false);

                    if (modelCopied)
                    {
                        string frameFileName = "s" + navFileName + "_frame.html";
                        string sourceFileName = sectionFolder + @"\xxx_frame.html";
                        string destFileName = sectionFolder + @"\" + frameFileName;
                        // UpdateHtmlFile opens s{name}\s{name}_frame.html, so the rename must
                        // happen before it runs.
                        File.Move(sourceFileName, destFileName);

                        if (Program.currentSiteNavType == "model1")
                        {
                            if (navDesign == 1)
                            {
                                // Design 1 points the frame at the shared xxx.html placeholder.
                                // Otherwise a page named after the entry is copied and used. When
                                // the nav type is not model1, filePath stays as passed in.
                                filePath = "s" + navFileName + @"\" + frameFileName + "?url=xxx.html";
                            }
                            else
                            {
                                lib.copyFile(modelFolder + @"\xxx.html", sectionFolder + @"\" + navFileName + ".html");
                                filePath = "s" + navFileName + @"\" + frameFileName + "?url=" + navFileName + ".html";
                            }
                        }

                        tvND.Tag = tvNDid + "," + tvNDnavText + "," + tvNDnavType + "," + folderPath + "," + filePath + "," + navDesign;
                        this.UpdateHtmlFile(tvND, navFileName, tvNDid.ToString(), navDesign.ToString());
                    }
                }
            }
            else
            {
                string templatePage = (currentSitePath + @"\sModel\") + "xxx.html";

                // Walks up to the level-1 ancestor, whose folder holds every page of the section.
                // If no ancestor has id "1", sectionNode becomes null and the loop throws.
                for (sectionNode = this.select_node.Parent; sectionNode.Tag.ToString().Split(new char[] { ',' })[0] != "1"; sectionNode = sectionNode.Parent)
                {
                }

                string path = sectionNode.Tag.ToString().Split(new char[] { ',' })[3] + @"\" + navFileName + ".html";
                folderPath = sectionNode.Tag.ToString().Split(new char[] { ',' })[3];
                // select_node's parent is taken as tvND's parent, and the first-child checks below
                // compare its Nodes[0] with tvND.
                parentNode = this.select_node.Parent;
                string parentLevel = parentNode.Tag.ToString().Split(new char[] { ',' })[0];
                string parentText = parentNode.Tag.ToString().Split(new char[] { ',' })[1];
                string parentNavType = parentNode.Tag.ToString().Split(new char[] { ',' })[2];
                string parentFolder = parentNode.Tag.ToString().Split(new char[] { ',' })[3];
                string parentHref = parentNode.Tag.ToString().Split(new char[] { ',' })[4];
                string parentDesign = parentNode.Tag.ToString().Split(new char[] { ',' })[5];

                if (navDesign == 1)
                {
                    filePath = "xxx.html";
                    if (tvNDid == 2)
                    {
                        if (parentNode.Nodes[0] == tvND)
                        {
                            parentDesign = "1";
                            // Only the url after '=' is swapped and the frame page is kept, so
                            // "sA\sA_frame.html?url=A.html" becomes
                            // "sA\sA_frame.html?url=xxx.html".
                            parentHrefParts = parentHref.Split(new char[] { '=' });
                            parentHref = parentHrefParts[0] + "=xxx.html";
                            parentNode.Tag = parentLevel + "," + parentText + "," + parentNavType + "," + parentFolder + "," + parentHref + "," + parentDesign;
                        }
                    }
                    else if (tvNDid == 3)
                    {
                        if (parentNode.Nodes[0] == tvND)
                        {
                            parentDesign = "1";
                            parentHref = "xxx.html";
                            parentNode.Tag = parentLevel + "," + parentText + "," + parentNavType + "," + parentFolder + "," + parentHref + "," + parentDesign;
                        }

                        if ((sectionNode.Nodes[0] == parentNode) && (parentNode.Nodes[0] == tvND))
                        {
                            sectionFields = sectionNode.Tag.ToString().Split(new char[] { ',' });
                            sectionHrefParts = sectionNode.Tag.ToString().Split(new char[] { ',' })[4].Split(new char[] { '=' });
                            sectionHref = sectionHrefParts[0] + "=xxx.html";
                            sectionNode.Tag = sectionFields[0] + "," + sectionFields[1] + "," + sectionFields[2] + "," + sectionFields[3] + "," + sectionHref + ",1";
                        }
                    }

                    // At the deepest level a placeholder is not kept. Design is forced to 0, a
                    // real page is copied, and the parent tags set above are repointed from
                    // xxx.html to navFileName.html.
                    if (tvNDid == Program.currentSiteNavCount)
                    {
                        navDesign = 0;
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
                }
                else
                {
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

                // navDesign may have been reset to 0 above, so the tag and menus record the real
                // page.
                tvND.Tag = tvNDid + "," + tvNDnavText + "," + tvNDnavType + "," + folderPath + "," + filePath + "," + navDesign;
                this.UpdateHtmlFile(tvND, navFileName, tvNDid.ToString(), navDesign.ToString());
            }

            // For levels 2 and 3, folderPath is the level-1 folder here, because their pages sit
            // flat in the section folder.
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
        /// Rebuilds menus after an add. Level 1 rewrites index.html, include\header.shtml and the
        /// new section's frame page. Deeper levels refresh only the section frame, plus the index
        /// when the entry became its section's first page.
        /// </summary>
        private void UpdateHtmlFile(Node addNd, string navFileName, string tvNDid, string navDesign)
        {
            libBase lib = new libBase();
            StringBuilder builder = new StringBuilder();
            StringBuilder builder2 = new StringBuilder();

            if (tvNDid == "1")
            {
                NodeCollection nodes = this.tvCourseNav.Nodes;
                Node node = null;
                foreach (Node node2 in nodes)
                {
                    if (node2.Tag.ToString().Split(new char[] { ',' })[0] == "0")
                    {
                        node = node2;
                        if (node.Nodes.Count > 0)
                        {
                            int num4 = 0;

                            while (num4 < node.Nodes.Count)
                            {
                                Node node3 = node.Nodes[num4];
                                string str = node3.Tag.ToString();
                                string[] strArray = str.Split(new char[] { ',' });
                                string str2 = strArray[0].ToString();
                                string str3 = strArray[1].ToString();
                                string str4 = strArray[2].ToString();
                                string str5 = strArray[3].ToString();
                                string str6 = strArray[4].ToString();
                                // Stored paths use backslashes but links need '/', e.g.
                                // "sA\sA_frame.html?url=A.html" becomes
                                // "sA/sA_frame.html?url=A.html".
                                str6 = str6.Replace(@"\", "/");
                                string str7 = string.Empty;
                                int i1 = num4 + 1;

                                // Ids are padded to two digits to match the change_Class argument
                                // in the frame page: item 3 gives nav03 and item 12 gives nav12.
                                // From 100 on, the id has three digits.
                                if (i1 < 10)
                                {
                                    str7 = "nav0" + i1.ToString();
                                }
                                else
                                {
                                    str7 = "nav" + i1.ToString();
                                }

                                // Only the first item is li_action, and only in index.html. The
                                // header copy always uses li_normal and prefixes "../" to each
                                // link, while the index copy links from the site root.
                                if (num4 == 0)
                                {
                                    // Level-1 entries with nav type "3" open the fixed
                                    // skjxx/jhyd.html in a popup instead of linking to their own
                                    // file, and show the full text without getStr.
                                    if ((str2 == "1") && (str4 == "3"))
                                    {
                                        builder.Append(" \r\n<li class=\"li_action\" id=\"" + str7 + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + str3 + "</a></li>");
                                        builder2.Append(" \r\n<li class=\"li_normal\" id=\"" + str7 + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + str3 + "</a></li>");
                                    }
                                    else
                                    {
                                        builder.Append(" \r\n<li class=\"li_action\" id=\"" + str7 + "\"><a href=\"" + str6 + "\" title=\"" + str3 + "\">" + lib.getStr(str3, 8, false) + "</a></li>");
                                        builder2.Append(" \r\n<li class=\"li_normal\" id=\"" + str7 + "\"><a href=\"../" + str6 + "\" title=\"" + str3 + "\">" + lib.getStr(str3, 8, false) + "</a></li>");
                                    }
                                }
                                else if ((str2 == "1") && (str4 == "3"))
                                {
                                    builder.Append(" \r\n<li class=\"li_normal\" id=\"" + str7 + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + str3 + "</a></li>");
                                    builder2.Append(" \r\n<li class=\"li_normal\" id=\"" + str7 + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + str3 + "</a></li>");
                                }
                                else
                                {
                                    builder.Append(" \r\n<li class=\"li_normal\" id=\"" + str7 + "\"><a href=\"" + str6 + "\" title=\"" + str3 + "\">" + lib.getStr(str3, 8, false) + "</a></li>");
                                    builder2.Append(" \r\n<li class=\"li_normal\" id=\"" + str7 + "\"><a href=\"../" + str6 + "\" title=\"" + str3 + "\">" + lib.getStr(str3, 8, false) + "</a></li>");
                                }

                                ++num4;
                            }
                        }
                    }
                }
                string src = Program.currentSitePath + @"\index.html";
                FileStream stream = new FileStream(src, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                string input = reader.ReadToEnd();
                string str9 = "<ul>";
                string str10 = "</ul>";
                // The lazy match replaces the content between every "<ul>" and the next "</ul>" in
                // index.html, so any other list there is overwritten too. Regex.Replace treats '$'
                // in the replacement as a substitution, so a '$' in a navigation text is not
                // written literally.
                input = Regex.Replace(input, "(?<=(" + str9 + "))[.\\s\\S]*?(?=(" + str10 + "))", builder.ToString());
                // The read stream must be closed before the file is reopened with FileMode.Create,
                // which truncates it. The reader's default share mode blocks a second handle with
                // write access.
                reader.Close();
                stream.Close();
                FileStream stream2 = new FileStream(src, FileMode.Create, FileAccess.Write);
                StreamWriter writer = new StreamWriter(stream2, Encoding.GetEncoding("utf-8"));
                writer.Write(input);
                writer.Flush();
                writer.Close();
                writer.Dispose();
                stream2.Dispose();
                string str11 = Program.currentSitePath + @"\include\header.shtml";
                FileStream stream3 = new FileStream(str11, FileMode.Open, FileAccess.Read);
                StreamReader reader2 = new StreamReader(stream3, Encoding.GetEncoding("utf-8"));
                string str12 = reader2.ReadToEnd();
                string str13 = "<div id=\"fnav\">";
                string str14 = "</div>";
                // Content is replaced only up to the first "</div>", so the fnav div must not
                // contain a nested div.
                str12 = Regex.Replace(str12, "(?<=(" + str13 + "))[.\\s\\S]*?(?=(" + str14 + "))", "\r\n<ul>" + builder2.ToString() + "\r\n</ul>\r\n");
                reader2.Close();
                stream3.Close();
                FileStream stream4 = new FileStream(str11, FileMode.Create, FileAccess.Write);
                StreamWriter writer2 = new StreamWriter(stream4, Encoding.GetEncoding("utf-8"));
                writer2.Write(str12);
                writer2.Flush();
                writer2.Close();
                writer2.Dispose();
                stream4.Dispose();
                string path = Program.currentSitePath + @"\s" + navFileName + @"\s" + navFileName + "_frame.html";
                FileStream stream5 = new FileStream(path, FileMode.Open, FileAccess.Read);
                StreamReader reader3 = new StreamReader(stream5, Encoding.GetEncoding("utf-8"));
                string str16 = reader3.ReadToEnd();
                string str17 = "<ul id=\"Tree2\">";
                string str18 = "</ul>";
                string replacement = string.Empty;

                // With design 1 the Tree2 list is emptied. Otherwise it holds a single active link
                // to the entry's own page, labelled through getStr with 16.
                if (navDesign == "0")
                {
                    replacement = "<li class=\"Menu1_Active\"><span><a href=\"" + navFileName + ".html\" title=\"" + addNd.Text + "\">" + lib.getStr(addNd.Text, 0x10, true) + "</a></span></li>";
                }

                str16 = Regex.Replace(str16, "(?<=(" + str17 + "))[.\\s\\S]*?(?=(" + str18 + "))", replacement);
                string str19 = "<title>";
                string str20 = "</title>";
                string newValue = Program.currentCourseName;
                str16 = Regex.Replace(str16, "(?<=(" + str19 + "))[.\\s\\S]*?(?=(" + str20 + "))", newValue);
                string str21 = "change_Class";
                string str22 = ";";
                string str23 = string.Empty;
                // Uses the same numbering as the header ids: the entry at Index 2 gives ('nav03').
                int index = addNd.Index + 1;

                if (index < 10)
                {
                    str23 = "('nav0" + index.ToString() + "')";
                }
                else
                {
                    str23 = "('nav" + index.ToString() + "')";
                }

                // Every change_Class occurrence has its text up to the next ';' replaced.
                str16 = Regex.Replace(str16, "(?<=(" + str21 + "))[.\\s\\S]*?(?=(" + str22 + "))", str23);
                reader3.Close();
                stream5.Close();
                FileStream stream6 = new FileStream(path, FileMode.Create, FileAccess.Write);
                StreamWriter writer3 = new StreamWriter(stream6, Encoding.GetEncoding("utf-8"));
                writer3.Write(str16);
                writer3.Flush();
                writer3.Close();
                writer3.Dispose();
                stream6.Dispose();
                return;
            }
            else
            {
                Node node5;
                for (node5 = addNd.Parent; node5.Tag.ToString().Split(new char[] { ',' })[0].ToString() != "1"; node5 = node5.Parent)
                {
                }

                if (tvNDid == "2")
                {
                    // This first-child case is the one in which CreateFileByNodeAdd repointed the
                    // parent and section urls, so the index is rebuilt as well.
                    if (addNd.Parent.Nodes[0] == addNd)
                    {
                        this.UpdateIndex();
                        this.UpdateFrameFile(node5);
                        return;
                    }
                    else
                    {
                        this.UpdateFrameFile(node5);
                        return;
                    }
                }
                else if (tvNDid == "3")
                {
                    if ((node5.Nodes[0] == addNd.Parent) && (addNd.Parent.Nodes[0] == addNd))
                    {
                        this.UpdateIndex();
                        this.UpdateFrameFile(node5);
                        return;
                    }
                    else
                    {
                        this.UpdateFrameFile(node5);
                        return;
                    }
                }
            }
        }

        private void EditFile(int curLine, string newLineValue, string patch)
        {
            FileStream stream = new FileStream(patch, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            string str = reader.ReadLine();
            StringBuilder builder = new StringBuilder();
            int num2 = 1;

            while (str != null)
            {
                // Every line, including the last, is written with "\r\n".
                builder.Append(str + "\r\n");
                // With curLine 1 no line matches and the file is rewritten unchanged. If curLine-1
                // is the last line, newLineValue is added as an extra line.
                if (num2 != (curLine - 1))
                {
                    str = reader.ReadLine();
                }
                else
                {
                    reader.ReadLine();
                    str = newLineValue;
                }
                num2++;
            }

            reader.Close();
            stream.Close();

            FileStream stream2 = new FileStream(patch, FileMode.Create, FileAccess.Write);
            // No encoding is given, so StreamWriter writes UTF-8 without a byte-order mark, unlike
            // the writers in UpdateHtmlFile.
            StreamWriter writer = new StreamWriter(stream2);

            writer.Write(builder.ToString());
            writer.Close();
            stream.Close();
        }
    }
}
