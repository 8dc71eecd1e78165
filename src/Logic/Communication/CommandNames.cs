/*
 * Maps each CommandType to a Polish display text through a chain of equality checks, returning on
 * the first match. The only values without a branch are None, Get2Devices and UnlockPairDevices.
 * These, and any integer cast to CommandType outside 0-33, fall through to an unknown-command text
 * with the enum's ToString appended.
 */
namespace RE434Manager.Logic.Communication
{
    public class CommandNames
    {
        /// <summary>
        /// Each check compares against a distinct enum value, so the order of the branches does not
        /// change the result; a new command needs its own branch here or it shows as unknown.
        /// </summary>
        public static string GetCommandName(CommandType command)
        {
            if (CommandType.ClearMemory == command)
                return "Wyczyść pamięć";
            if (CommandType.Confirm == command)
                return "Potwierdź";
            if (CommandType.Error == command)
                return "Błąd";
            if (CommandType.Event == command)
                return "Zdarzenie";
            if (CommandType.GetAdditionalConfig == command)
                return "Pobierz dodatkową konfigurację";
            if (CommandType.GetDevice == command)
                return "Odczytaj pilota";
            if (CommandType.GetEventById == command)
                return "Pobierz zdarzenie";
            if (CommandType.GetFirmwareVersion == command)
                return "Pobierz wersje oprogramowania";
            if (CommandType.GetDevicesChecksum == command)
                return "Pobierz skrót pamięci dla pilotów";
            if (CommandType.GetMasterIndex == command)
                return "Pobierz pilota Master";
            if (CommandType.GetMemoryStatus == command)
                return "Pobierz stan pamięci urządzenia";
            if (CommandType.GetRelayConfig == command)
                return "Pobierz ustawienia wyjść";
            if (CommandType.RemoveDevice == command)
                return "Usuń pilota";
            if (CommandType.RunRelay == command)
                return "Uruchom wyjście";
            if (CommandType.SetAdditionalConfig == command)
                return "Ustaw dodatkową konfigurację";
            if (CommandType.SetEncryptionCode == command)
                return "Ustaw parametry szyfru";
            if (CommandType.SetMasterIndex == command)
                return "Ustaw pilota Master";
            if (CommandType.StoreDevice == command)
                return "Zapisz pilota";
            if (CommandType.StoreRelayConfig == command)
                return "Zapisz ustawienia wyjść";
            if (CommandType.SetTime == command)
                return "Ustaw czas";
            if (CommandType.GetTime == command)
                return "Odczytaj czas";
            // The access-control commands have separate texts for a group's time ranges
            // (GetAccessRange, SetAccessRange) and for the group header (GetAccessGroupData,
            // SetAccessGroupData).
            if (CommandType.SetAccessRange == command)
                return "Zapisz pasmo grupy kontroli";
            if (CommandType.GetAccessRange == command)
                return "Odczytaj pasmo grupy kontroli";
            if (CommandType.GetAccessGroupData == command)
                return "Odczytaj grupy kontroli";
            if (CommandType.SetAccessGroupData == command)
                return "Zapisz grupe kontroli";
            if (CommandType.GetAccessGroupAndRangeCount == command)
                return "Odczytaj ilość grup i zakresów";

            if (CommandType.GetAccessDataChecksum == command)
                return "Pobierz skrót pamięci dla grup dostępu";
            if (CommandType.ClearEventLog == command)
                return "Wyczyść listę zdarzeń";
            if (CommandType.SetPinCode == command)
                return "Ustaw PIN blokady przycisków";
            if (CommandType.GetCalibration == command)
                return "Pobierz kalibrację";
            if (CommandType.SetCalibration == command)
                return "Ustaw kalibrację";
            // ToString gives the member name when one exists and the bare number otherwise; for
            // example, (CommandType)40 produces the prefix text followed by 40.
            return "<Komenda nieznana> " + command.ToString();
        }
    }
}
