/*
 * Runs f4vmdi's Main on its own STA thread with a video path. An Idle handler answers for the
 * Flash movie: it records the program's single request and replies with a size. The test then
 * checks that the program exits and writes that size as XML beside the video. The ampersand in the
 * file name tests escaping in both directions.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using Xunit;

namespace Suite.Tests
{
    public class F4vmdiTests
    {
        [Fact]
        public void VideoSizeTheMovieSendsIsWrittenBesideTheVideoThenTheProgramExits()
        {
            using (var dir = new TestDirectory())
            {
                string video = dir.File("intro&demo.flv", "FLV");
                string request = null;
                EventHandler movie = null;
                // In the movie's place: once f4vmdi has started, take its call and send the movie's reply.
                movie = (sender, e) =>
                {
                    // The handler is unhooked first, so the reply is sent only once, on the first
                    // idle after the program's message loop has started.
                    Application.Idle -= movie;
                    AxShockwaveFlash flash = Application.OpenForms[0].Controls.OfType<AxShockwaveFlash>().Single();
                    request = flash.Calls.Single();
                    flash.RaiseFlashCall("<invoke name=\"mediaInfo\" returntype=\"xml\"><arguments><string>&lt;root&gt;&lt;width&gt;320&lt;/width&gt;&lt;height&gt;240&lt;/height&gt;&lt;/root&gt;</string></arguments></invoke>");
                };
                var program = new Thread(() =>
                {
                    Application.Idle += movie;
                    f4vmdi.f4vmdi.Main(new[] { "f", video });
                });
                program.SetApartmentState(ApartmentState.STA);
                // As a background thread, it cannot keep the test process alive if the program
                // never exits.
                program.IsBackground = true;
                program.Start();

                Assert.True(program.Join(30000));
                // The movie receives the path XML-escaped, with & as &amp;, while the written file
                // keeps the raw name, with .xml in place of .flv.
                Assert.Equal("<invoke name=\"mediaPath\" returntype=\"xml\"><arguments><string>" + video.Replace("&", "&amp;") + "</string></arguments></invoke>", request);
                Assert.Equal("<root><width>320</width><height>240</height></root>", File.ReadAllText(Path.Combine(dir.Path, "intro&demo.xml")));
            }
        }
    }
}
