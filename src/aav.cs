internal interface aav
{
}
