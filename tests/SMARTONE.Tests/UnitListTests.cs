/*
 * Drives the main form through Harness.Run the way a user would, checking the unit listing, its
 * abort, and reading a unit's configuration and statistics. List clicks Refresh ESNs and pumps
 * messages until the Refresh button shows again, so the tests that need units call it first. Every
 * test that reaches a serial port first passes RequireStandIns. The unplugged test moves the
 * /dev/ttyUSB links away for one run and puts them back in a finally block. The checksum test runs
 * without a form, calling CRCFunctions.Check16CRC on fixed frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMARTONE.Tests
{
    /// <summary>
    /// Jobs 1, 2, 4 and 5: the units on the stand-ins of stubs/with-device (ESN 1000001, versions
    /// 2 1 3 7 on /dev/ttyUSB0; ESN 1000002, versions 2 2 3 8 on /dev/ttyUSB1) listed, the listing
    /// aborted, a unit's configuration and statistics read; and the frame checksum they rest on.
    /// </summary>
    public class UnitListTests
    {
        /// <summary>
        /// The listing probes every serial port, /dev/ttyS0 (this machine's console) too: only
        /// stubs/with-device covers it, so no port is opened without it.
        /// </summary>
        static void RequireStandIns()
        {
            // This fails the test rather than skipping it, so a run outside the wrapper shows as
            // failures and not as passes.
            Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("modemlines"),
                "unit tests run only under stubs/with-device");
        }

        /// <summary>Clicks Refresh ESNs and waits until the listing ends; returns the progress seen.</summary>
        static int List(Harness h)
        {
            RequireStandIns();
            // The bar is back at 0 once the listing ends, so the highest value seen while pumping
            // is the only proof that it ever moved.
            int progress = 0;
            h.Click("refreshESNButton");
            Assert.True(h.PumpUntil(() =>
            {
                progress = Math.Max(progress, h.Get<ProgressBar>("progressBar1").Value);
                // The Refresh button showing again marks the end of the listing; PumpUntil returns
                // false after 60 seconds, which fails the assert.
                return h.Get<Button>("refreshESNButton").Visible;
            }, 60));
            return progress;
        }

        static string[] Rows(ListView list)
        {
            // Each row is its first three subitems joined by spaces, for example ESN 1000001,
            // versions 2137 and port /dev/ttyUSB0 give "1000001 2137 /dev/ttyUSB0".
            return list.Items.Cast<ListViewItem>().Select(i => string.Join(" ",
                i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text))).ToArray();
        }

        /// <summary>Answers each modal dialog with OK and keeps the texts it shows.</summary>
        static List<string> Notices(Harness h)
        {
            List<string> notices = new List<string>();
            // The list starts empty and the handler fills it later, one entry per dialog holding
            // all of its label texts joined by spaces.
            h.Answer = f =>
            {
                notices.Add(string.Join(" ", Harness.All(f).OfType<Label>().Select(l => l.Text)));
                return DialogResult.OK;
            };
            return notices;
        }

        [Fact]
        public void RefreshListsEveryUnitWithVersionsAndPort()
        {
            Harness.Run(h =>
            {
                int progress = List(h);

                Assert.Equal(new[] { "1000001 2137 /dev/ttyUSB0", "1000002 2238 /dev/ttyUSB1" },
                    Rows(h.Get<ListView>("firmwareESNListView")));
                // The column caption carries the number of listed units in parentheses.
                Assert.Equal("ESN - (2)", h.Get<ColumnHeader>("ESNColumnHeader").Text);
                Assert.True(progress > 0);
                Assert.Equal(0, h.Get<ProgressBar>("progressBar1").Value);
                Assert.True(h.Get<Button>("programButton").Enabled);
            });
        }

        [Fact]
        public void RefreshWithNoUnitAnsweringSaysNoneFound()
        {
            // The cables are unplugged: the links of the stand-ins are moved out of the port list.
            RequireStandIns();
            string unplugged = "/dev/smartone-unplugged/";
            // The links are collected before anything moves, so the finally block restores exactly
            // these names even when the run fails partway.
            string[] links = SerialPort.GetPortNames().Where(p => p.StartsWith("/dev/ttyUSB")).ToArray();
            Directory.CreateDirectory(unplugged);
            try
            {
                foreach (string link in links) File.Move(link, unplugged + Path.GetFileName(link));
                Harness.Run(h =>
                {
                    List(h);

                    Assert.Empty(h.Get<ListView>("firmwareESNListView").Items);
                    Assert.Equal("ESN - (0)", h.Get<ColumnHeader>("ESNColumnHeader").Text);
                    Assert.Contains(h.Dialogs, d => d.Contains("No connected SMARTONEs found"));
                    Assert.False(h.Get<Button>("programButton").Enabled);
                    Assert.False(h.Get<ToolStripMenuItem>("readConfigurationFromDeviceToolStripMenuItem").Enabled);
                });
            }
            finally
            {
                foreach (string link in links) File.Move(unplugged + Path.GetFileName(link), link);
                Directory.Delete(unplugged);
            }
        }

        [Fact]
        public void AbortStopsTheListingAndBringsTheButtonsBack()
        {
            RequireStandIns();
            Harness.Run(h =>
            {
                ListView list = h.Get<ListView>("firmwareESNListView");
                h.Click("refreshESNButton");
                // Abort is clicked as soon as the first unit shows, while the second is still
                // being probed.
                Assert.True(h.PumpUntil(() => list.Items.Count == 1, 30));
                h.Click("abortSearchButton");
                // The stopping listing shows the buttons first and then zeroes the progress bar.
                Assert.True(h.PumpUntil(() => h.Get<Button>("refreshESNButton").Visible
                    && h.Get<ProgressBar>("progressBar1").Value == 0, 10));

                Assert.False(h.Get<Button>("abortSearchButton").Visible);
                Assert.Equal(Cursors.Default, h.Form.Cursor);
                // Five seconds of pumping would let a listing that kept running add the second
                // unit, which the count below would then catch.
                h.Pump(5000);   // time for the second unit to be listed, had the listing gone on
                Assert.Equal(1, list.Items.Count);
                Assert.Empty(h.Dialogs);
            });
        }

        [Fact]
        public void ReadConfigurationShowsWhatTheSelectedUnitHolds()
        {
            Harness.Run(h =>
            {
                List(h);
                List<string> notices = Notices(h);
                // The second unit holds a statistics interval of 12 days instead of the default 30.
                cMotionCOLParameters motion = new cMotionCOLParameters();
                motion.initParameters();
                motion.StatisticsInterval = 12 * 24 * 60;
                cMotionCOLConfiguration configuration = new cMotionCOLConfiguration();
                configuration.updateMotionCOLConfigParameters(motion);
                byte[] frame = configuration.Get();
                byte[] ack = new byte[5];
                using (SerialPort port = new SerialPort("/dev/ttyUSB1", 9600, Parity.None, 8, StopBits.One))
                {
                    // Without a timeout, a unit that never answers would block this read until the
                    // 3-minute limit of Harness.Run.
                    port.ReadTimeout = 3000;
                    port.Open();
                    port.Write(frame, 0, frame.Length);
                    // Read may return fewer bytes than asked for, so the loop continues until all
                    // 5 acknowledgement bytes have arrived.
                    for (int n = 0; n < ack.Length; ) n += port.Read(ack, n, ack.Length - n);
                }
                // The acknowledgement is the same 5-byte frame that the checksum test below
                // accepts.
                Assert.Equal(new byte[] { 0xAA, 5, 0x46, 0xEB, 0xE3 }, ack);

                h.Click("readConfigurationFromDeviceToolStripMenuItem");
                // Nothing is selected yet, so the read only asks for a selection and leaves the
                // interval at its default.
                Assert.Contains(notices, n => n.StartsWith("Please Select an ESN"));
                Assert.Equal(30, h.Value("statisticsIntervalDaysNUD"));

                h.Get<ListView>("firmwareESNListView").Items[1].Selected = true;
                h.Click("readConfigurationFromDeviceToolStripMenuItem");
                Assert.Equal(12, h.Value("statisticsIntervalDaysNUD"));
                // The second read, with a unit selected, raises no further notice.
                Assert.Single(notices);
            });
        }

        [Fact]
        public void StatisticsShowTheSelectedUnitsEsnAndStateBytes()
        {
            Harness.Run(h =>
            {
                List(h);
                string[] labels = null, rows = null;
                h.Answer = f =>
                {
                    // Only the statistics window is captured; any other dialog is just answered
                    // with OK.
                    if (f is statsForm)
                    {
                        labels = Harness.All(f).OfType<Label>().Select(l => l.Text).ToArray();
                        rows = Rows(Harness.All(f).OfType<ListView>().Single());
                    }
                    return DialogResult.OK;
                };
                h.Get<ListView>("firmwareESNListView").Items[1].Selected = true;
                h.Click("loadStatisticalInformationToolStripMenuItem");

                Assert.Contains("1000002", labels);
                Assert.Equal(21, rows.Length);
                // The fourth row begins with the row number and then a hex value.
                Assert.Equal("3 0x", rows[3].Substring(0, 4));
                // The stand-in counts the state reads it answers in state bytes 16 and 17.
                Assert.True(int.Parse(rows[16].Split(' ')[2]) * 256 + int.Parse(rows[17].Split(' ')[2]) >= 1);

                // A unit that does not answer gives the error alone, and no statistics window.
                labels = null;
                // A made-up unit on a port that does not exist; opening it fails, and that error
                // is what the next click shows.
                h.Get<ListView>("firmwareESNListView").Items.Add(new ListViewItem(new[] { "1000009", "2137", "/dev/ttyUSB9" })).Selected = true;
                h.Click("loadStatisticalInformationToolStripMenuItem");
                Assert.Null(labels);
                Assert.Contains(h.Dialogs, d => d.Contains("No such file or directory"));
                Assert.False(h.Get<Form>("newMessageMessBox").Visible);
            });
        }

        [Fact]
        public void Crc16AcceptsEveryRequestFrameOfTheCodeAndRefusesAChangedOne()
        {
            byte[][] requests =
            {
                new byte[] { 0xAA, 0x05, 0x01, 0x50, 0xD5 }, new byte[] { 0xAA, 0x05, 0x05, 0x74, 0x93 },
                new byte[] { 0xAA, 0x05, 0x43, 0x46, 0xB4 }, new byte[] { 0xAA, 0x05, 0x46, 0xEB, 0xE3 },
                new byte[] { 0xAA, 0x05, 0x48, 0x95, 0x0A }, new byte[] { 0xAA, 0x05, 0x44, 0xF9, 0xC0 },
                new byte[] { 0xAA, 0x05, 0x4B, 0x0E, 0x38 },
            };
            Assert.All(requests, r => Assert.True(CRCFunctions.Check16CRC(r)));
            // Only the third byte differs from the first frame above, while the two checksum bytes
            // stay the same, so the check has to reject it.
            Assert.False(CRCFunctions.Check16CRC(new byte[] { 0xAA, 0x05, 0x02, 0x50, 0xD5 }));
        }
    }
}
