/// <summary>
/// Raised with the sender and the name of the option property that changed.
/// </summary>
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
