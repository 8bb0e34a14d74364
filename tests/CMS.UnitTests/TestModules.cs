using System.Collections.Generic;

using CMS;
using CMS.Base;
using CMS.Core;
using CMS.UnitTests;

[assembly: RegisterModule(typeof(ZuluModule))]
[assembly: RegisterModule(typeof(AlphaModule))]
[assembly: RegisterDecorator(typeof(IGreeter), typeof(LoudGreeter), ApplyAfter = typeof(PoliteGreeter))]
[assembly: RegisterDecorator(typeof(IGreeter), typeof(PoliteGreeter))]
[assembly: RegisterWrapper(typeof(IGreeter), typeof(Greeter))]

namespace CMS.UnitTests
{
    /// <summary>Records the calls of the test modules.</summary>
    public static class ModuleCalls
    {
        public static readonly List<string> Log = new List<string>();
    }


    /// <summary>Module that the Alpha module extends, so it starts first despite its name.</summary>
    public class ZuluModule : Module
    {
        public ZuluModule() : base("Tests.Zulu") { }

        protected override void OnPreInit() => ModuleCalls.Log.Add("PreInit " + ModuleMetadata.Name);

        protected override void OnInit() => ModuleCalls.Log.Add("Init " + ModuleMetadata.Name);
    }


    public class AlphaModule : Module
    {
        public AlphaModule() : base(Metadata(), false) { }

        private static ModuleMetadata Metadata()
        {
            var metadata = new ModuleMetadata("Tests.Alpha");
            metadata.Extends.Add("Tests.Zulu");
            return metadata;
        }

        protected override void OnPreInit() => ModuleCalls.Log.Add("PreInit " + ModuleMetadata.Name);

        protected override void OnInit() => ModuleCalls.Log.Add("Init " + ModuleMetadata.Name);
    }


    public interface IGreeter
    {
        string Greet(string name);
    }


    public class Greeter : IGreeter
    {
        public string Greet(string name) => "hello " + name;
    }


    public class PoliteGreeter : AbstractDecorator<IGreeter, Greeter>, IGreeter
    {
        public string Greet(string name) => Base.Greet(name) + ", please";
    }


    public class LoudGreeter : AbstractDecorator<IGreeter>, IGreeter
    {
        public string Greet(string name) => ImmediateBase.Greet(name).ToUpperInvariant();

        public bool Outermost => IsTopMost;
    }


    public class GreetingHelper : AbstractHelper<GreetingHelper>
    {
        public static string Greet() => HelperObject.GreetInternal();

        protected virtual string GreetInternal() => "hello";
    }


    /// <summary>Replaces the greeting helper when the application initializes.</summary>
    [CustomHelper(typeof(CustomGreetingHelper))]
    public class CustomGreetingHelper : GreetingHelper
    {
        protected override string GreetInternal() => "custom hello";
    }
}
