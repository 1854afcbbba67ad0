/// <summary>
/// Handlers receive the object that raised the event and a MessageEventArgs2.
/// </summary>
public delegate void UrlNavigatingHandler(object sender, MessageEventArgs2 e);
