/*
 * Calls a named procedure in the host Omnis application, either ignoring its result or returning
 * it as a string, int, bool or double.
 */
namespace CalmeVia.CoreSystem.OmnisExternalComponents
{
    public interface IOmnisOutgoingWrapper
    {
        void CallOmnisProc(string procName);
        string CallOmnisStrProc(string procName);
        int CallOmnisIntProc(string procName);
        bool CallOmisBoolProc(string procName);
        double CallOmnisDblProc(string procName);
    }
}
