/*
 * Carries a Department and a Selected flag; the department is fixed at construction, while any
 * holder can change Selected later.
 */
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Messages
{
    public class PrimaryNavigationSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public Department SelectedDepartment { get; private set; }
        public bool Selected { get; set; }

        public PrimaryNavigationSelectedMessage(Department department, bool selected)
        {
            SelectedDepartment = department;
            Selected = selected;
        }
    }
}
