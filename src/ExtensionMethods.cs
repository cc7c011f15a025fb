//TriggerMoveToNewArea and TriggerRepeatingAudioLoop import this namespace but call no extension method from it, so it holds nothing
namespace ExtensionMethods
{
}
