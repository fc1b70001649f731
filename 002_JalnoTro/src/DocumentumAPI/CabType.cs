namespace DocumentumAPI
{
    /// <summary>
    /// Which cabinets GetCabinets lists: all of them, or the public ones and the user's own.
    /// </summary>
    public enum CabType
    {
        CabTypeAll,
        CabTypePubAndUser
    }
}
