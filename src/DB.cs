/*
 * Holds one static DBInterface reference, which stays null until something assigns it.
 */
using Szamlazo.DBEngine;

namespace Szamlazo
{
    public static class DB
    {
        public static DBInterface Interface;
    }

}
