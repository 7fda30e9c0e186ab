// The namespace that some other-edition model classes import; nothing in it is used.
namespace AppCollection
{
}
