public class NGUIScreen_Options : NGUIScreen_Base
{
}
