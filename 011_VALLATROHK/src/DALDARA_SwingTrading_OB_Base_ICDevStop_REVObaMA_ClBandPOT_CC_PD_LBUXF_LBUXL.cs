using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.Charting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting.DataStructures;
using JalveVel.Edge.Scripting.Expressions;
using JalveVel.Edge.Scripting.Functions;
using JalveVel.Edge.Scripting.Parser;

namespace VALLATRO.HK
{
}
