namespace KotHBot.LocalRunClientServer
{
}
