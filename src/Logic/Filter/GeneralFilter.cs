/*
 * Decides whether an event or a remote user passes the filter settings; while IsActive is false,
 * both overloads accept everything. Events are tested by date range, required outputs and text.
 * Users are tested by required outputs and text only, so Start and End do not affect them. The
 * text test ignores case on names and descriptions and is a plain substring search on the decimal
 * serial number.
 */
using System;

namespace RE434Manager.Logic.Filter
{
    public class GeneralFilter : IFilter
    {
        DateTime start;
        DateTime end;
        bool output1;
        bool output2;
        bool output3;
        bool output4;
        string text;
        bool isActive;

        public DateTime Start { get { return start; } set { start = value; } }
        public DateTime End { get { return end; } set { end = value; } }
        public bool Output1 { get { return output1; } set { output1 = value; } }
        public bool Output2 { get { return output2; } set { output2 = value; } }
        public bool Output3 { get { return output3; } set { output3 = value; } }
        public bool Output4 { get { return output4; } set { output4 = value; } }
        public string Text { get { return text; } set { text = value; } }
        public bool IsActive { get { return isActive; } set { isActive = value; } }


        public bool MatchesFilter(RemoteDeviceEvent action)
        {
            if (!isActive)
                return true;

            string lt = string.Empty;
            if (Text != null)
                lt = Text.ToLower();

            // No date is below DateTime.MinValue.Date, so this condition always holds and the
            // Start bound always applies; a Start left at MinValue admits every event date.
            if (Start.Date >= DateTime.MinValue.Date)
            {
                if (Start.Date > action.EventTime.Date)
                    return false;
            }
            // This bound also always applies: an End left at MinValue rejects every event dated
            // after 1 January of year 1, so End has to be set whenever the filter is active.
            if (End.Date >= DateTime.MinValue.Date)
            {
                if (End.Date < action.EventTime.Date)
                    return false;
            }

            // Every checked output must appear in StartedRelays, so the outputs combine with AND.
            // With Output1 and Output3 checked, an event needs both bit 1 and bit 4.
            if (output1 && (action.StartedRelays & (byte)Relay.Relay1) == 0)
                return false;
            if (output2 && (action.StartedRelays & (byte)Relay.Relay2) == 0)
                return false;
            if (output3 && (action.StartedRelays & (byte)Relay.Relay3) == 0)
                return false;
            if (output4 && (action.StartedRelays & (byte)Relay.Relay4) == 0)
                return false;

            if (!string.IsNullOrEmpty(lt))
            {
                // A null UserName is treated as no name match, and the serial number can still
                // match.
                bool nameMatch = (action.UserName != null && action.UserName.ToLower().Contains(lt));
                bool serialMatch = (action.DeviceSerialNumber.ToString().Contains(lt));
                return nameMatch || serialMatch;
            }
            return true;
        }

        public bool MatchesFilter(RemoteDeviceUser user)
        {
            if (!isActive)
                return true;

            string lt = string.Empty;
            if (Text != null)
                lt = Text.ToLower();

            // Merges the four 4-bit groups of RelayConf into one output mask. For example,
            // RelayConf 0x0120 gives 0 | 2 | 1 | 0 = 3, which is outputs 1 and 2.
            int relays = (user.RemoteDevice.RelayConf & 0x0f);
            relays |= (user.RemoteDevice.RelayConf >> 4) & 0x0f;
            relays |= (user.RemoteDevice.RelayConf >> 8) & 0x0f;
            relays |= (user.RemoteDevice.RelayConf >> 12) & 0x0f;

            if (output1 && (relays & (byte)Relay.Relay1) == 0)
                return false;
            if (output2 && (relays & (byte)Relay.Relay2) == 0)
                return false;
            if (output3 && (relays & (byte)Relay.Relay3) == 0)
                return false;
            if (output4 && (relays & (byte)Relay.Relay4) == 0)
                return false;

            if (!string.IsNullOrEmpty(lt))
            {
                // The user matches on name, description or serial, whichever contains the text; a
                // null name or description simply does not match.
                bool nameMatch = (user.Name != null) && (user.Name.ToLower().Contains(lt));
                bool descMatch = (user.Description != null) && (user.Description.ToLower().Contains(lt));
                bool serialMatch = (user.SerialNumber.ToString().Contains(lt));
                return nameMatch || descMatch || serialMatch;
            }
            return true;
        }
    }
}
