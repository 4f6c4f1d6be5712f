/// <summary>
/// Callback for a clicked item, given its integer index.
/// </summary>
public delegate void OnItemClick(int index);
