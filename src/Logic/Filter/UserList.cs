/*
 * A binding list of remote users that re-sorts itself when an item's VisibleIndex changes and
 * hands out display numbers. NextFreeNumber finds the lowest number from 1 up that no user holds,
 * and AssignAutomaticNumbers gives such a number to each user still at 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RE434Manager.Logic.Filter
{
    public class UserList : FilteredBindingList<RemoteDeviceUser>
    {
        public UserList()
        {
            AutoSortOnChanges = true;
            ListChanged += UserList_ListChanged;
        }

        void UserList_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Only a VisibleIndex change triggers Sort, and only while AutoSortOnChanges is on;
            // edits to other properties keep the current order.
            if (e.ListChangedType == ListChangedType.ItemChanged
                && e.PropertyDescriptor.Name == "VisibleIndex" && AutoSortOnChanges)
            {
                Sort();
            }
        }

        public void AssignAutomaticNumbers()
        {
            // Loops over a copy, because each assignment can re-sort this list through
            // ListChanged. Users numbered 0, 2, 0 become 1, 2, 3, since each number handed out is
            // taken for the next search.
            foreach (RemoteDeviceUser user in new List<RemoteDeviceUser>(this))
            {
                if (user.VisibleIndex == 0)
                    user.VisibleIndex = NextFreeNumber;
            }
        }

        public bool IsFreeNumber(UInt16 index)
        {
            foreach (RemoteDeviceUser user in this)
            {
                if (user.VisibleIndex == index)
                    return false;
            }
            return true;
        }

        public ushort NextFreeNumber
        {
            get
            {
                // Starts at 1, so 0 is never returned. Each candidate scans the whole list, so the
                // search grows with the square of the user count.
                UInt16 number = 1;
                while (!IsFreeNumber(number))
                {
                    number++;
                }
                return number;
            }
        }
    }
}
