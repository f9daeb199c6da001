using System.Collections.Generic;
using The_Wheel_Of_Life.Properties;

namespace The_Wheel_Of_Life.DataClasses
{
    /// <summary>
    /// Represents a list of strings used to draw the wheel of life
    /// </summary>
    public class StatusList : List<string>
    {
    /// <summary>
    /// Adds strings on construction for easier object generation
    /// </summary>
    public StatusList()
    {
        // Order matters. Element i holds Status_(i+1), so a new list always starts with these nine
        // entries in sequence.
        Add(Resources.Status_1);
        Add(Resources.Status_2);
        Add(Resources.Status_3);
        Add(Resources.Status_4);
        Add(Resources.Status_5);
        Add(Resources.Status_6);
        Add(Resources.Status_7);
        Add(Resources.Status_8);
        Add(Resources.Status_9);
    }
    }
}
