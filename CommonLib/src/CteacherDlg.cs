/*
 * Declares an empty public class with no members.
 */
namespace CommonLib
{
    public class CteacherDlg
    {
    }
}
