// The web installer's step files import this namespace; none of its types is left in the code
// base and the steps use none, so it stays empty.
namespace WebInstallerHelper
{
}
