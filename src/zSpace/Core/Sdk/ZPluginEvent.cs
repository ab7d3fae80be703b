/*
 * Defines one plugin event id, 10000, named for queuing an XR overlay frame.
 */
namespace zSpace.Core.Sdk
{
    public enum ZPluginEvent
    {
        QueueXROverlayFrame = 10000
    }
}
