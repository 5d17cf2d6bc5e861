/*
 * Shared database naming for this module: the connection-string key, plus a settable table prefix
 * and schema, where null leaves the schema unset.
 */
namespace Zalvotia.Ics.OrganizationUnit
{
    public static class OrganizationUnitDbProperties
    {
        public const string ConnectionStringName = "OrganizationUnit";

        public static string DbTablePrefix { get; set; } = "Ics";

        public static string DbSchema { get; set; } = null;
    }
}
