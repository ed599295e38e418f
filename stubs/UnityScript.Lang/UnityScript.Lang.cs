// Stand-in for UnityScript's language library: only its namespace, which four scripts import and none calls.
namespace UnityScript.Lang
{
}
