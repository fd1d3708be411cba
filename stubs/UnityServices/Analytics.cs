// Stand-in for the Unity Analytics service (UnityEngine.Analytics): it prints what it records.
namespace UnityEngine.Analytics
{
    public enum Gender { Male, Female, Unknown }

    public static class Analytics
    {
        public static void CustomEvent(string customEventName) => Debug.Log("Analytics event: " + customEventName);

        public static void SetUserGender(Gender gender) => Debug.Log("Analytics user gender: " + gender);

        public static void SetUserBirthYear(int birthYear) => Debug.Log("Analytics user birth year: " + birthYear);
    }
}
