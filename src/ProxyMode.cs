public enum ProxyMode
{
    None,
    SystemProxy,
    Custom
}
