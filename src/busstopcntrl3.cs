using UnityEngine;

/// <summary>
/// The fourth wheel probe: busstopcntrl's raycast-down check, read as parkcheck3.
/// </summary>
public class busstopcntrl3 : busstopcntrl
{
    public bool parkcheck3
    {
        get { return parkcheck; }
    }
}
