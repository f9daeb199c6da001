/*
 * Declares an empty Converters class with no members or behaviour.
 */
namespace The_Wheel_Of_Life.Converters
{
    public class Converters
    {
    }
}
