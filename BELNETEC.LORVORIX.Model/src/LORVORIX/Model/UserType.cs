using System;

namespace BELNETEC.LORVORIX.Model
{
    #region Authenticated User Type

    /// <summary>
    /// User Type
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// Normal Vessel User (Skipper or crewman).
        /// </summary>
        Operator = 1,

        /// <summary>
        /// Portuguese system administrator.
        /// </summary>
        Administrator,

        /// <summary>
        /// A person of an inspecting entity.
        /// </summary>
        Inspector,

        /// <summary>
        /// A person from the monitor entity.
        /// </summary>
        Observer
    }

    #endregion
}
