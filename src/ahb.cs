internal interface ahb<T>
{
}
