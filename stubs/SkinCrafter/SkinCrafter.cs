// Stand-in for the DMSoft SkinCrafter skinning engine. The program only names skin parts for its
// windows; this stand-in accepts those calls and changes nothing, so the forms keep their own look.
namespace DMSoft
{
    public class SkinCrafter
    {
        public bool SetCustomSkinWnd(int hWnd, string part, bool frame)
        {
            return true;
        }

        public bool ExcludeWnd(int hWnd, bool exclude)
        {
            return true;
        }
    }
}
