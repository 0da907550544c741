/*
 * Carries a User in event arguments; it is set by the constructor and can be replaced through the
 * property.
 */
using BELNETEC.LORVORIX.Model;
using System;

namespace BELNETEC.LORVORIX.Business
{
    public class UserLoggedEventArgs : EventArgs
    {
        private User mUser;
        public User User { get { return mUser; } set { mUser = value; } }

        public UserLoggedEventArgs(User user) { mUser = user; }
    }
}
