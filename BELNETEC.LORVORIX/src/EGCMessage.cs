/*
 * Holds one text message with the UTC time it was created and a public read flag that starts
 * false, and EGCDisplay formats that time as day-month-year with 24-hour time.
 */
using System;
using BELNETEC.LORVORIX.Business;

namespace BELNETEC.LORVORIX
{
    public class EGCMessage 
    {
        private DateTime msgDate;
        private String messageText;
        public Boolean read;

        public EGCMessage(String text)
        {
            this.messageText = text;
            this.read = false;
            this.msgDate = DateTime.UtcNow;
        }

        public String GetMessageText()
        {
            return this.messageText;
        }

        public String EGCDisplay
        {
            get
            {
                return this.msgDate.ToString("dd-MM-yyyy HH:mm:ss");
            }
        }

    }
}
