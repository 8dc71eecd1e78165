/*
 * Builds Excel XML spreadsheets with the CarlosAg writer for remote users, relay channels and
 * events. Every public method creates a workbook, registers the heading style, adds one or more
 * sheets through the private builders, and hands the workbook to SaveWithFileDialog. That method
 * asks for a file name and can open the saved file afterwards. The relay sheet and the user-based
 * event report read ProjectManager.CurrentProject, so a project must be loaded before they run.
 */
using System;
using System.Collections.Generic;
using RE434Manager.Logic.ProjectManagement;
using CarlosAg.ExcelXmlWriter;
using System.Windows.Forms;

namespace RE434Manager.Logic
{
    public class ReportWriter
    {
        /// <summary>
        /// Style id shared by CreateHeadingStyle and AddRow; the style must be added to the
        /// workbook before heading rows refer to it. The other three strings serve both as sheet
        /// names and as sheet titles.
        /// </summary>
        private static String HeadingStyle = "heading";
        private static String UserList = "Lista pilotów";
        private static String EventList = "Lista zdarzeń";
        private static String RelayList = "Konfiguracja kanałów";

        public static void PrintUserConfiguration(List<RemoteDeviceUser> users)
        {
            Workbook book = new Workbook();
            CreateHeadingStyle(book);
            CreateUserConfiguration(book, users);
            SaveWithFileDialog(book, "Lista pilotów.xml");
        }

        /// <summary>
        /// Keeps only the current project's events whose DeviceSerialNumber matches the
        /// RemoteDevice serial number of at least one given user. Each event scans the whole user
        /// list. The filtered list then goes to the IList overload.
        /// </summary>
        public static void PrintEvents(List<RemoteDeviceUser> users)
        {
            List<RemoteDeviceEvent> eventList = new List<RemoteDeviceEvent>();

            foreach (var action in ProjectManager.CurrentProject.EventLog.Events)
            {
                RemoteDeviceUser deviceUser = users.Find(user =>
                {
                    if (user.RemoteDevice.SerialNumber == action.DeviceSerialNumber)
                    {
                        return true;
                    }

                    return false;
                });

                if (deviceUser != null)
                {
                    eventList.Add(action);
                }
            }

            PrintEvents(eventList);
        }

        public static void PrintRelayConfig(int relays)
        {
            Workbook book = new Workbook();
            CreateHeadingStyle(book);
            CreateRelayConfiguration(book, relays);
            SaveWithFileDialog(book, "Konfiguracja kanałów.xml");
        }

        /// <summary>
        /// Puts the user sheet and the relay sheet into one workbook.
        /// </summary>
        public static void PrintConfiguration(List<RemoteDeviceUser> users, int relays)
        {
            Workbook book = new Workbook();

            CreateHeadingStyle(book);
            CreateUserConfiguration(book, users);
            CreateRelayConfiguration(book, relays);

            SaveWithFileDialog(book, "Konfiguracja urządzenia.xml");
        }

        public static void PrintAll(List<RemoteDeviceUser> users, IList<RemoteDeviceEvent> actions, int relays)
        {
            Workbook book = new Workbook();
            CreateHeadingStyle(book);

            CreateUserConfiguration(book, users);
            CreateRelayConfiguration(book, relays);
            CreateEventsList(book, actions);

            SaveWithFileDialog(book, "Wszystko.xml");
        }

        public static void PrintEvents(IList<RemoteDeviceEvent> actions)
        {
            Workbook book = new Workbook();
            CreateHeadingStyle(book);
            CreateEventsList(book, actions);
            SaveWithFileDialog(book, "Lista zdarzeń.xml");
        }

        #region Private Methods

        /// <summary>
        /// Each sheet starts with a title row stamped with the current time, an empty spacer row
        /// and a styled header row. After these comes one row per user, with four button columns.
        /// </summary>
        private static void CreateUserConfiguration(Workbook book, List<RemoteDeviceUser> users)
        {
            Worksheet sheet = book.Worksheets.Add(UserList);
            sheet.Table.Rows.Add().Cells.Add(String.Format("{0} {1}", UserList, DateTime.Now.ToString()));
            AddRow(sheet, false);
            AddRow(sheet, true, "Użytkownik", "Opis", "Nr urzadzenia", "Przycisk 1", "Przycisk 2", "Przycisk 3", "Przycisk 4");

            foreach (RemoteDeviceUser user in users)
            {
                AddRow(sheet, false, user.Name, user.Description, user.SerialNumber.ToString(),
                    GetUserConfigForButton(user, 1),
                    GetUserConfigForButton(user, 2),
                    GetUserConfigForButton(user, 3),
                    GetUserConfigForButton(user, 4));
            }
        }

        /// <summary>
        /// RelayConf packs four 4-bit relay masks, one per remote button, button 3 in the high
        /// nibble and button 4 below it, as RemoteDeviceRelayConfig sets them. For example, with
        /// RelayConf 0x3A51, button 1 gives 1, button 2 gives 5, button 3 gives 3 and button 4
        /// gives 0xA. Any button outside 1 to 4 leaves config at 0.
        /// </summary>
        private static string GetUserConfigForButton(RemoteDeviceUser user, int button)
        {
            int config = 0;

            if (button == 1)
            {
                // low nibble of low byte
                config = user.RemoteDevice.RelayConf & 0x000F;
            }
            else if (button == 2)
            {
                // high nibble of low byte
                config = (user.RemoteDevice.RelayConf >> 4) & 0x000F;
            }
            else if (button == 3)
            {
                // high nibble of high byte
                config = (user.RemoteDevice.RelayConf >> 12) & 0x000F;
            }
            else if (button == 4)
            {
                // low nibble of high byte
                config = (user.RemoteDevice.RelayConf >> 8) & 0x000F;
            }

            // The 4-bit mask is turned into display text by Common.
            return Common.GetFunctionNamesForRelayConfig(config);
        }

        /// <summary>
        /// relays is a bit mask selecting the channels to list; for example, a value with only the
        /// Relay1 and Relay3 bits gives two rows. A function value of 0 is shown as bistable, and
        /// any other value counts tenths of a second, so 25 becomes 2.5 with the current culture's
        /// decimal separator.
        /// </summary>
        private static void CreateRelayConfiguration(Workbook book, int relays)
        {
            Worksheet sheet = book.Worksheets.Add(RelayList);
            sheet.Table.Rows.Add().Cells.Add(String.Format("{0} {1}", RelayList, DateTime.Now.ToString()));
            AddRow(sheet, false);
            AddRow(sheet, true, "Kanał", "Nazwa", "Funkcja");

            var cfg = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig;

            if ((relays & (int)Relay.Relay1) != 0)
            {
                AddRow(sheet, false, "1", cfg.GetRelayName(Relay.Relay1),
                    (cfg.GetRelayFunction(Relay.Relay1) == 0 ? "Bistabilne" : (cfg.GetRelayFunction(Relay.Relay1) * 0.1).ToString("0.0 [s]")));
            }

            if ((relays & (int)Relay.Relay2) != 0)
            {
                AddRow(sheet, false, "2", cfg.GetRelayName(Relay.Relay2),
                    (cfg.GetRelayFunction(Relay.Relay2) == 0 ? "Bistabilne" : (cfg.GetRelayFunction(Relay.Relay2) * 0.1).ToString("0.0 [s]")));
            }

            if ((relays & (int)Relay.Relay3) != 0)
            {
                AddRow(sheet, false, "3", cfg.GetRelayName(Relay.Relay3),
                    (cfg.GetRelayFunction(Relay.Relay3) == 0 ? "Bistabilne" : (cfg.GetRelayFunction(Relay.Relay3) * 0.1).ToString("0.0 [s]")));
            }

            if ((relays & (int)Relay.Relay4) != 0)
            {
                AddRow(sheet, false, "4", cfg.GetRelayName(Relay.Relay4),
                    (cfg.GetRelayFunction(Relay.Relay4) == 0 ? "Bistabilne" : (cfg.GetRelayFunction(Relay.Relay4) * 0.1).ToString("0.0 [s]")));
            }
        }

        /// <summary>
        /// Writes one row per event in list order, with the same title, spacer and header layout as
        /// the other sheets.
        /// </summary>
        private static void CreateEventsList(Workbook book, IList<RemoteDeviceEvent> events)
        {
            Worksheet sheet = book.Worksheets.Add(EventList);
            sheet.Table.Rows.Add().Cells.Add(String.Format("{0} {1}", EventList, DateTime.Now.ToString()));
            AddRow(sheet, false);
            AddRow(sheet, true, "ID", "Data", "Użytkownik", "Zdarzenie", "Nr pilota");

            foreach (RemoteDeviceEvent action in events)
            {
                AddRow(sheet, false, action.EventNumber.ToString(), action.EventTime.ToString(), action.UserName, action.StartedRelaysText
                    , action.DeviceSerialNumber.ToString());
            }
        }

        /// <summary>
        /// Bold 12-point font used for header cells.
        /// </summary>
        private static void CreateHeadingStyle(Workbook book)
        {
            WorksheetStyle style = book.Styles.Add(HeadingStyle);
            style.Font.Bold = true;
            style.Font.Size = 12;
        }

        private static void SaveWithFileDialog(Workbook workbook, string defaultFileName)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel file |*.xml";
            dialog.FileName = defaultFileName;

            // On cancel nothing is written. After saving, when the config flag is set, Excel is
            // tried first, then the OpenOffice path when Common returns one; any failure to start
            // either program is ignored.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                workbook.Save(dialog.FileName);

                if (ApplicationConfig.Instance.OpenReportAfterPrint)
                {
                    try
                    {
                        System.Diagnostics.Process.Start("EXCEL.EXE", "\"" + dialog.FileName + "\"");
                    }
                    catch
                    {
                        //try open office
                        try
                        {
                            string oopenOfficePath = Common.OpenOfficeExcelPath;
                            if (oopenOfficePath != null)
                            {
                                System.Diagnostics.Process.Start(oopenOfficePath, "\"" + dialog.FileName + "\"");
                            }
                        }
                        catch
                        {
                            //do not launch anything
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The heading flag styles every cell in the row. With no cells, the method adds an empty
        /// row, which the builders use as a spacer.
        /// </summary>
        private static void AddRow(Worksheet sheet, bool heading, params String[] cells)
        {
            WorksheetRow row = sheet.Table.Rows.Add();

            foreach (string data in cells)
            {
                if (heading)
                {
                    row.Cells.Add(new WorksheetCell(data, HeadingStyle));
                }
                else
                {
                    row.Cells.Add(data);
                }
            }
        }

        #endregion

    }
}
