internal interface fg
{
}
