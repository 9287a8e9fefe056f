// Stand-in for the Fentadex namespace that GameCtrl.cs imports; nothing in it is called.
namespace Fentadex
{
}
