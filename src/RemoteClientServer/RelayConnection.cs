namespace KotHBot.RemoteClientServer
{
}
