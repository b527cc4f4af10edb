/*
 * Drives the BAM1022RC remote-control plug-in the way an instrument would. Host shows it on a form
 * and collects every command it raises through CmdToSend. Feed hands it screen lines as bytes, and
 * Tap clicks its picture box. Each test then compares the collected answers, in order, with the
 * expected replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BAM1022RemoteControlPlugin;
using Xunit;

namespace FSBraroNex.Tests
{
    public class Bam1022RcTests
    {
        // Hosts the control in a shown form (so Load runs) and records what it sends.
        private static BAM1022RC Host(List<string> sent, out Form form)
        {
            form = new Form();
            var rc = new BAM1022RC();
            form.Controls.Add(rc);
            form.Show();
            rc.CmdToSend += (s, e) => sent.Add(e.cmd);
            rc.Start();
            // Cleared after Start so that only the answers to the lines a test feeds are compared.
            sent.Clear();
            return rc;
        }

        // As GuiRemoteControl.PushToCtrl(string) hands instrument text on: low byte of each char.
        private static void Feed(BAM1022RC rc, string text)
        {
            rc.TxSioOutputByte(text.Select(c => (byte)c).ToArray());
        }

        private static void Tap(BAM1022RC rc, int x, int y)
        {
            var pb = rc.Controls.OfType<PictureBox>().Single();
            // OnMouseDown is protected on Control, so it is called through reflection; Single()
            // fails the test unless the control holds exactly one picture box.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(pb, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void ScreenLinesAreAnsweredAndValuesStored()
        {
            var sent = new List<string>();
            var rc = Host(sent, out var form);
            using (form)
            {
                Feed(rc, "z\rS 000 FFF\rt Hello 10 20\rr 10 10 50 40\rxok 7 10 20 50 40\r");
                Feed(rc, "g i3\rs i3 42\rg i3\rq\rl 1 2\r");
                // A g line is answered twice, first with the value and then with ">": 165 is what
                // i3 holds before the s line sets it to 42.
                Assert.Equal(new[] { ">\r", ">\r", ">\r", ">\r", ">\r", "165\r", ">\r", ">\r", "42\r", ">\r", "?\r", "!\r" }, sent);
                Assert.Equal("ONLINE", rc.GetStatus());
            }
        }

        [Fact]
        public void TapSendsKeyOfEnabledHotSpotOnly()
        {
            var sent = new List<string>();
            var rc = Host(sent, out var form);
            using (form)
            {
                Feed(rc, "xok 7 10 20 50 40\r");
                sent.Clear();
                Tap(rc, 30, 30);
                // Only (30,30) lies inside the 10 20 50 40 area given for key 7; the tap at
                // (100,100) sends nothing.
                Tap(rc, 100, 100);
                Assert.Equal(new[] { "x7\r" }, sent);

                Feed(rc, "xd 7\r");
                sent.Clear();
                Tap(rc, 30, 30);
                Assert.Empty(sent);
            }
        }

        [Fact]
        public void KeyboardEnterSendsTypedTextUpToMax()
        {
            var sent = new List<string>();
            var rc = Host(sent, out var form);
            using (form)
            {
                Feed(rc, "z\rm _ 2\r");
                var keys = rc.Controls.OfType<KeyboardMacro>().Single().Controls.OfType<Button>().ToList();
                foreach (var k in new[] { "A", "B", "C", "Enter" })
                    keys.First(b => b.Text == k).PerformClick();
                Feed(rc, "g s0\r");
                // With a maximum of 2, C is left out, Enter sends AB, and g s0 reads the same text
                // back followed by ">".
                Assert.Equal(new[] { ">\r", ">\r", "AB\r", "AB\r", ">\r" }, sent);
            }
        }
    }
}
