public class NGUIScreen_Login : NGUIScreen_Base
{
}
