/*
 * Builds the remote and relay worksheets through private static ReportWriter methods called by
 * reflection, saves the workbook as SpreadsheetML to a temporary file, and reads each sheet back
 * as rows of trimmed cell text. The assertions check which relays appear, with their names, pulse
 * times and function labels. A project is set as current while the sheets are built and cleared
 * afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CarlosAg.ExcelXmlWriter;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;
using Xunit;

namespace RE434Manager.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Looks up a non-public static method by name and invokes it with the given arguments; a
        /// wrong name fails with a null reference.
        /// </summary>
        private static void Create(string method, params object[] args)
        {
            typeof(ReportWriter).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void RemoteAndChannelSheetsShowEachButtonsRelaysAndTheTickedChannels()
        {
            var conf = new DeviceConfiguration();
            conf.RelayConfig.SetRelayName(Relay.Relay1, "Brama");
            conf.RelayConfig.SetRelayName(Relay.Relay3, "Szlaban");
            // Function 0 on relay 3 is expected to read "Bistabilne" in the channel sheet.
            conf.RelayConfig.SetRelayFunction(Relay.Relay3, 0);
            ProjectManager.CurrentProject = new Project { DeviceConfiguration = conf, EventLog = new DeviceEventLog() };
            var user = new RemoteDeviceUser { Name = "Jan", RemoteDevice = new RemoteDevice { SerialNumber = 5, RelayConf = 0x4821 } };
            var book = new Workbook();
            Create("CreateHeadingStyle", book);
            Create("CreateUserConfiguration", book, new List<RemoteDeviceUser> { user });
            // Only relays 1 and 3 are ticked in the mask passed here.
            Create("CreateRelayConfiguration", book, (int)(Relay.Relay1 | Relay.Relay3));
            string path = Path.GetTempFileName();
            book.Save(path);

            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            var sheets = XDocument.Load(path).Root.Elements(ss + "Worksheet")
                .Select(s => s.Descendants(ss + "Row").Select(r => r.Elements(ss + "Cell").Select(c => c.Value.Trim()).ToArray()).ToList()).ToList();
            File.Delete(path);
            // Row 3 is the first data row: name, empty description, serial, then each assigned
            // relay's name with its button number.
            Assert.Equal(new[] { "Jan", "", "5", "Brama", "2", "Szlaban", "4" }, sheets[0][3]);
            // The pulse time is formatted with the current culture, so the expected text is built
            // the same way.
            Assert.Equal(new[] { "1", "Brama", 0.6.ToString("0.0 [s]") }, sheets[1][3]);
            Assert.Equal(new[] { "3", "Szlaban", "Bistabilne" }, sheets[1][4]);
            // Five rows means only the two ticked relays are listed.
            Assert.Equal(5, sheets[1].Count);
            ProjectManager.CurrentProject = null;
        }
    }
}
