namespace BELNETEC.LORVORIX.Model
{
    #region AuditOperationCode

    /// <summary>
    /// The audit operation codes
    /// </summary>
    /// <remarks>
    /// IMPORTANT:
    /// Only add new codes at the end of the list
    /// to ensure backwards-compatiblity.
    /// </remarks>
    public enum AuditOperationCode
    {
        /// <summary>
        /// These values are stored, so existing numbers must never change. Each area has its own
        /// block of ten.
        /// </summary>
        None = 0,

        UserLogin = 1,
        UserLogout = 2,
        UserCreate = 3,
        UserEdit = 4,
        UserDelete = 5,
        UserChangePassword = 6,
        UserClearPassword = 7,
        UserLoginAsInspector = 8,
        UserLoginAsObserver = 9,

        GearCreate = 20,
        GearEdit = 21,
        GearDelete = 22,

        LogBook_Entry_Create = 30,
        LogBook_Entry_Edit = 31,
        LogBook_Entry_Delete = 32,

        //Data Collection Status (Send_New, Correction, Deleted, Re-sent)
        Report_Send_New = 40, 
        Report_Send_Correction = 41, 
        Report_Send_Delete = 42, 
        Report_Resend = 43,
        
        Reports_Export = 44,

        Trip_Start = 50,
        Trip_EditData = 51,
        Trip_Finish = 52,

        FishProcessing_Create = 60,
        FishProcessing_Edit = 61,
        FishProcessing_Delete = 62,

        ChatTextMessage_Send = 70,
        ChatTextMessage_receive = 71
    }

    #endregion 
}
