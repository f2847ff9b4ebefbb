/*
 * Holds a single process-wide boolean, ForceRestart, as static state.
 */
using System.Net.Http;

namespace Szamlazo
{
  public static class Globals
  {
    public static bool ForceRestart;
  }
}
