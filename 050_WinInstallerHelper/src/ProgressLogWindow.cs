namespace WinInstallerHelper
{
}
