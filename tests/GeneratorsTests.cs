using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using torneTec.EIF.Datahandler.Application.dsEcuService.Generator;
using torneTec.EIF.Dataobject.Definitions.SWModule;
using TorneTec.Hbc.Data;
using Xunit;
using Functions = torneTec.EIF.Datahandler.Application.dsEcuService.Functions;

namespace dsEcuService.Tests
{
    /// <summary>
    /// The jobs, through Generators as the stand-in host loads it, with symbols Known and Known_Alias at 0x1000
    /// and Other at 0x2000.
    /// </summary>
    public class GeneratorsTests
    {
        private readonly Access access = new Access();
        private readonly Container handle = new Container("Handle", "Test handle");
        private readonly Container flags = new Container("Flags", "Test flags");

        public GeneratorsTests()
        {
            Model.Register(access.DataAspect);
            access.DataAspect.Load(typeof(Generators).Assembly);
            IRelationAccessor symbols = access.DataAspect.GetRelationAccessor("torneTec_EIF_Datahandler_Symbol");
            // Known and Known_Alias share 0x1000, so the function found under the name Known
            // carries both as symbols.
            symbols.Add(new IObjectBase[] { Symbol("Known", 0x1000), Symbol("Known_Alias", 0x1000), Symbol("Other", 0x2000) }, null);
            handle.Add(typeof(Access), access);
            handle.Add("torneTec_EIF_Datahandler_Symbol", typeof(IRelationAccessor), symbols);
        }

        private static DataObject Symbol(String name, UInt64 address)
        {
            // Address must be a boxed UInt64: the Address DataAccessor unboxes with (T), and a
            // boxed Int32 would throw InvalidCastException.
            return new DataObject("torneTec_EIF_Symbol") { ["Name"] = name, ["Address"] = address };
        }

        private static IEnumerable<Object> Names(Object objects)
        {
            return ((IEnumerable<IObjectBase>)objects).Select(o => ((DataObject)o)["Name"]);
        }

        private static XmlNodeList Nodes(String xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<Functions>" + xml + "</Functions>");
            // The root element lets several <F> fragments parse. With no whitespace between them,
            // every child node is an element.
            return document.DocumentElement.ChildNodes;
        }

        private IGenerator<IObjectBase> Generator(String name)
        {
            // The host invokes the plug-in provider with a null initialization info and the array
            // {handle, flags} as its args.
            return access.DataAspect.GetGenerator<IObjectBase>(name, handle, flags);
        }

        [Fact]
        public void EveryDeclaredGeneratorIsProvided()
        {
            // Only class-level marks are read here. GeneratorProviderAttribute may sit only on
            // methods, so it never adds to the four.
            Object[] declared = typeof(Generators).GetCustomAttributes(typeof(GeneratorAttribute), false);
            Assert.Equal(4, declared.Length);
            foreach (GeneratorAttribute generator in declared)
            {
                Assert.Equal(generator.Name, Generator(generator.Name).ToString());
            }
        }

        [Theory]
        [InlineData("void_void")]
        [InlineData("void_UInt8")]
        [InlineData("void_UInt16")]
        public void ImportsFunctionsFromXml(String signature)
        {
            XmlNodeList nodes = Nodes(
                "<F><Name>Known</Name><Type>void Known(x)</Type><Flags>Read, Write</Flags><Children><Name>Task</Name></Children></F>"
                + "<F><Name>Other</Name><Type>void Other(x)</Type><Flags>None</Flags></F>"
                + "<F><Name>Missing</Name><Type>void Missing(x)</Type><Flags>None</Flags></F>");
            // There are three nodes: Known and Other are in the symbol table, Missing is not, and
            // n matches the node count.
            List<IObjectBase> made = Generator("torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_" + signature).GenerateMultiple(3, nodes).ToList();

            DataObject known = (DataObject)made[0];
            Assert.Equal("torneTec_EIF_SWModule_dsEcuService_Function_" + signature, known.TypeName);
            Assert.Equal(0x1000UL, known["Address"]);
            // "Read, Write" becomes Read|Write = 1|2 = 3, stored as a UInt32 rather than as the
            // enum.
            Assert.Equal((UInt32)(Occurrence.Flags.Read | Occurrence.Flags.Write), known["Flags"]);
            Assert.Equal("void Known(x)", known["Type"]);
            Assert.Equal(new Object[] { "Known", "Known_Alias" }, Names(known["Symbols"]));
            // Register's closure returns one Relation, so the occurrence built from Known's
            // <Children> is visible here.
            Relation occurrences = (Relation)access.DataAspect.GetRelationAccessor("torneTec_EIF_Datahandler_SWModule_Occurrence");
            Assert.Equal(new Object[] { "Task" }, Names(occurrences.Children(known)));
            DataObject other = (DataObject)made[1];
            Assert.Equal(0x2000UL, other["Address"]);
            Assert.Equal(new Object[] { "Other" }, Names(other["Symbols"]));
            Assert.Empty(occurrences.Children(other));
            // Missing yields null in its own slot, so made[i] still lines up with nodes[i].
            Assert.Null(made[2]);
        }

        [Fact]
        public void FunctionHasNoSymbolsWhenTheFilteredRelationHasNoneAtItsAddress()
        {
            XmlNode node = Nodes("<F><Name>Known</Name><Type>void Known(void)</Type><Flags>Read</Flags></F>")[0];
            // With an empty Relation as the fourth argument, the function still gets Known's
            // address 0x1000, yet Symbols is left unset.
            DataObject function = (DataObject)Functions.dsEcuServiceFunctionVoidVoid.Generate(handle, node, flags, new Relation());

            Assert.Equal(0x1000UL, function["Address"]);
            Assert.Null(function["Symbols"]);
        }

        [Theory]
        [InlineData("void_void")]
        [InlineData("void_UInt8")]
        [InlineData("void_UInt16")]
        public void HandsOtherArgsToItsOwnEntityGenerator(String signature)
        {
            // Arguments that are not an XmlNodeList land in the entity generator's fields in
            // order: Name, Address, Flags, Type. With only four given, Symbols is never set.
            List<IObjectBase> made = Generator("torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_" + signature).GenerateMultiple(2, "Fn", 0x4000UL, 1U, "void Fn()").ToList();

            Assert.Equal(2, made.Count);
            Assert.All(made.Cast<DataObject>(), function =>
            {
                Assert.Equal("torneTec_EIF_SWModule_dsEcuService_Function_" + signature, function.TypeName);
                Assert.Equal("Fn", function["Name"]);
                Assert.Equal(0x4000UL, function["Address"]);
                Assert.Equal(1U, function["Flags"]);
                Assert.Equal("void Fn()", function["Type"]);
            });
        }

        [Fact]
        public void MakesFunctionCalls()
        {
            DataObject function = new DataObject("torneTec_EIF_SWModule_dsEcuService_Function_void_void");
            // Two calls come from the registered generator and two from the static entry point,
            // whose count argument sits after the handle, giving four.
            List<IObjectBase> calls = Generator("torneTec_EIF_Datahandler_SWModule_dsEcuService_FunctionCall").GenerateMultiple(2, 0x3000UL, function)
                .Concat(Functions.dsEcuServiceFunctionCall.Generate(handle, 2, 0x3000UL, function, flags)).ToList();

            Assert.Equal(4, calls.Count);
            Assert.All(calls.Cast<DataObject>(), call =>
            {
                Assert.Equal("torneTec_EIF_SWModule_dsEcuService_FunctionCall", call.TypeName);
                Assert.Equal(0x3000UL, call["Address"]);
                // Same checks reference identity: each call holds the very function object passed
                // in.
                Assert.Same(function, call["Function"]);
            });
        }
    }
}
