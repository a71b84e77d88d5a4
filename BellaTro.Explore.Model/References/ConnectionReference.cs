/*
 * Links a Connection to any analysed object; both ends serialize as Ids.
 */
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.References;

public class ConnectionReference : Reference<Connection, IExcelObject>;
