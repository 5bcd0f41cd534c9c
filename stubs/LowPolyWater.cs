// Stand-in for the low-poly water asset. UIUpdate imports its namespace and calls nothing of it,
// so the namespace is all there is; it resolves only inside the same compilation.
namespace LowPolyWater
{
}
