/*
 * Stores a user's email, gender and age range as strings. The static arrays list the offered
 * choices, which the setters do not check.
 */
namespace Shared.Model
{
    public class UserProfile
    {
        #region Properties
        public string Email { get; set; }
        public string Gender { get; set; }
        public string AgeRange { get; set; }

        public static string[] GenderValues = new string[] { "Female", "Male" };
        public static string[] AgeRangeValues = new string[] { "13 to 18", "18 to 24", "25 to 34", "35 to 44", "45 to 54", "55 to 64", "65+" };

        #endregion
    }
}
