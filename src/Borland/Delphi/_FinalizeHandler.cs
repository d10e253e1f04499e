/*
 * Parameterless void callback type; System holds one in OnProcessExit.
 */
namespace Borland.Delphi {
    public delegate void _FinalizeHandler();
}
