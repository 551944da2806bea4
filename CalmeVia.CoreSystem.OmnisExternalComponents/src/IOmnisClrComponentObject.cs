/*
 * Contract for a component hosted by Omnis: setup with an outgoing wrapper, running by execution
 * code, and releasing resources.
 */
namespace CalmeVia.CoreSystem.OmnisExternalComponents
{
    public interface IOmnisClrComponentObject
    {
    	bool ComponentInit(IOmnisOutgoingWrapper outgoingWrapper);
        bool Run(int iComponentExecCode);
        void ReleaseResources();
    }
}
