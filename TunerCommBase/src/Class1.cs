/*
 * Declares a public class Class1 that has no members.
 */
namespace TunerCommBase
{
    public class Class1
    {
    }
}
