/*
 * Records one entry with a profile identifier, the time logged, user id, CPU id, mail and app id.
 */
using System;

namespace DataEvvarenMain
{
    public partial class SystemTableLoggedIn
    {
        public int Id { get; set; }
        public string ProfileIdentificator { get; set; }
        /// <summary>
        /// DateLogged is non-nullable and reads as DateTime.MinValue until set.
        /// </summary>
        public System.DateTime DateLogged { get; set; }
        public string UserId { get; set; }
        public string CPUId { get; set; }
        public string UserMail { get; set; }
        public string AppId { get; set; }
    }
}
