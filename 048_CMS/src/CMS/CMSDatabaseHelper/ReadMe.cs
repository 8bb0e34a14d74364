/*
 * Declares an empty public class with no members or behavior.
 */
namespace CMS.CMSDatabaseHelper
{
    public class ReadMe
    {
    }
}
