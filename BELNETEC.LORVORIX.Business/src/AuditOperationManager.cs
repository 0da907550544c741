/*
 * Records audit operations for the logged-in user through AuditOperationMapper, and searches them
 * by date range, operation code and user. Insert stamps each entry with the current user and time.
 * After a successful insert, if more than 24 hours have passed since the last cleanup, it also
 * deletes entries older than a retention window. The retention setting and the last cleanup time
 * are static, so every caller in the process shares them.
 */
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.Utilities;
using System;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Business
{
    public static class AuditOperationManager
    {
        /// <summary>
        /// Starting a year in the past makes the first successful Insert run the cleanup straight
        /// away.
        /// </summary>
        private static DateTime mLastDBCleanTime = DateTime.Now.AddYears(-1);
        private static int mMonthsToKeepDataInDB = 3;

        public static bool SetMonthsToKeepDataInDB(int months)
        {
            // Out-of-range values are logged and rejected, and the previous setting stays in
            // effect.
            if (months < 3 || months > 48)
            {
                Logger.WriteError("MonthsToKeepDataInDB must be between 3 and 48 months", true);
                return false;
            }
            mMonthsToKeepDataInDB = months;
            return true;
        }

        public static bool Insert(AuditOperationCode code)
        {
            return Insert(code, null);
        }
        public static bool Insert(AuditOperationCode code, string description)
        {
            AuditOperation op = new AuditOperation();
            // With no logged-in user nothing is stored and false is returned.
            if (UserManager.LoggedUser == null) { return false; }
            op.User = UserManager.LoggedUser;
            op.Code = code;
            op.Date = DateTime.Now;
            op.Description = description;
            try
            {
                AuditOperationMapper.Instance.Insert(op, null);
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error inserting new Audit Operation", ex);
                return false;
            }
            // Delete old entries
            if ((DateTime.Now - mLastDBCleanTime).TotalHours > 24)
            {
                mLastDBCleanTime = DateTime.Now;
                try
                {
                    AuditOperationMapper.Instance.DeleteAuditOperations(DateTime.Now.AddMonths(-mMonthsToKeepDataInDB));
                }
                catch (Exception ex)
                {
                    Logger.WriteError("Error deleting old Audit Operations", ex);
                    return false;
                }
            }
            return true;
        }

        public static bool SearchOperations(DateTime startDate, DateTime endDate, AuditOperationCode operation, int userID, out List<AuditOperation> operations)
        {
            try
            {
                operations = AuditOperationMapper.Instance.Find(startDate, endDate, operation, userID);
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error searching Audit Operations", ex);
                operations = null;
                return false;
            }
        }
        
    }
}
