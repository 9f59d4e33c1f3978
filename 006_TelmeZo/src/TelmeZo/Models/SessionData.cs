/*
 * Session departments list, starting empty rather than null.
 */
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class SessionData
    {
        public List<Department> Departments { get; set; } = new List<Department>();
    }
}
