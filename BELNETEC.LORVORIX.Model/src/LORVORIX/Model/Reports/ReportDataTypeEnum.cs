namespace BELNETEC.LORVORIX.Model.Reports
{
    /// <summary>
    /// Values start at 1, so a default zero is not a valid member.
    /// </summary>
    public enum ReportDataTypeEnum
    {        
        /// <summary>
        /// new or only 
        /// </summary>
        Data = 1,
        
        /// <summary>
        /// type of correction report, fields contain values to be corrected
        /// </summary>
        Correction, 

        /// <summary>
        /// report that has only been corrected and will not be sent
        /// </summary>
        Corrected,

        /// <summary>
        /// type of deletion report
        /// </summary>
        Deleted
    }
}
