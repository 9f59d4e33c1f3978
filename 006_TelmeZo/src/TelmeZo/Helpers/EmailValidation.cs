using System.Text.RegularExpressions;

namespace TelmeZo.Helpers
{
	public static class EmailValidation
	{
        // Designed to prevent unwanted characters rather than a full RFC correct regex
        public static bool ValidateEmailAddress(string email)
		{
            if (email != null && Regex.Match(email, "^[A-Za-z0-9\\-\\\\_\\.]+@([A-Za-z0-9\\-\\\\_\\.]+\\.)+[A-Za-z\\.]+$").Success)
               return true;

            return false;
		}
	}
}
