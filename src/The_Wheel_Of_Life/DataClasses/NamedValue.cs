/*
 * Holds an id, a count and a label; Id and Count are public fields, not properties.
 */
using System;

namespace The_Wheel_Of_Life.DataClasses
{
    public class NamedValue
    {
        public int Id;
        public int Count;
        public string Label { get; set; }
    }
}
