// STAND-IN for Chilkat.Global of the purchased ChilkatDotNet library, which is not served here.
// Unlocking it is a purchase/trial check: this stand-in always refuses. Only a test's own call
// to UnlockForTest makes it unlock; nothing in the program, its settings or its start does.
namespace Chilkat
{
    public class Global
    {
        private static bool _unlockedForTest;

        public string LastErrorText { get; private set; }

        // For tests only: lets a test run begin behind the unlock check.
        public static void UnlockForTest(bool bUnlocked)
        {
            _unlockedForTest = bUnlocked;
        }

        public bool UnlockBundle(string unlockCode)
        {
            if (_unlockedForTest)
                return true;
            LastErrorText = "This is a stand-in for the Chilkat library: it has no purchased unlock code and refuses to unlock.";
            return false;
        }
    }
}
