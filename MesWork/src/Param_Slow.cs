/*
 * Property-only data holders: one object carries three strings plus a list of two-string entries.
 */
using System.Collections.Generic;

public class Param_Slow
{
    public string produce_task_no { get; set; }
    public string agv_from_loc { get; set; }
    public string agv_to_loc { get; set; }
    /// <summary>
    /// Starts null, since no initializer creates the list.
    /// </summary>
    public List<Param_Lib> lib { get; set; }
}

public class Param_Lib
{
    public string lib_loc_no { get; set; }
    public string lib_content { get; set; }
}
