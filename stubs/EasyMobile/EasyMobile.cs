// Stand-in for the EasyMobile plugin: the scripts import its namespace and call nothing of it.
namespace EasyMobile
{
}
