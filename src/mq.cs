internal interface mq<T>
{
}
