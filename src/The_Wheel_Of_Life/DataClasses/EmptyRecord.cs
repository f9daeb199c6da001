/*
 * Declares an internal class with no members, visible only within this assembly.
 */
namespace The_Wheel_Of_Life.DataClasses
{
    internal class EmptyRecord
    {
    }
}
