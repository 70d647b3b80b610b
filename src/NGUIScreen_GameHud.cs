public class NGUIScreen_GameHud : NGUIScreen_Base
{
}
