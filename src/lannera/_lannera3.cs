/*
 * Declares an empty internal class with no members or behavior.
 */
namespace lannera
{
    class _lannera3
    {
    }
}
