/*
 * Holds an event id with the time of authentication, both set by the constructor.
 */
using System;

namespace TelmeZo.Models
{
    public class SyriLorPassedToken
    {
        public SyriLorPassedToken(string eventID, DateTime authTime)
        {
            EventID = eventID;
            AuthTime = authTime;
        }

        public string EventID { get; set; }

        public DateTime AuthTime { get; set; }
    }
}
