//The sequence scripts import this namespace; their types (DefaultEventSequence, SequenceController) are in the global namespace, so it holds nothing
namespace Melrirex.GameSystems.Sequences
{
}
