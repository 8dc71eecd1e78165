/*
 * Read-only view of the filter settings together with the two matching methods, one for events and
 * one for remote users.
 */
using System;

namespace RE434Manager.Logic.Filter
{
    public interface IFilter
    {
        DateTime Start { get; }
        DateTime End { get; }
        bool Output1 { get; }
        bool Output2 { get; }
        bool Output3 { get; }
        bool Output4 { get; }
        bool IsActive { get; }
        string Text { get; }

        bool MatchesFilter(RemoteDeviceEvent action);
        bool MatchesFilter(RemoteDeviceUser user);
    }
}
