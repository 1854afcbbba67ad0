internal interface vy
{
}
