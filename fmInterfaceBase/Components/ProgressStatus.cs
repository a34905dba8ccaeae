/*
 * Four progress states: still running, paused, and the two final outcomes success and error.
 */
namespace fmInterfaceBase.Components;

public enum ProgressStatus
{
    Progressing,
    Paused,
    Success,
    Error
}
