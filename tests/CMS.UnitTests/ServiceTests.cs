using System;

using CMS.Base;
using CMS.Core;

using NUnit.Framework;

namespace CMS.UnitTests
{
    /// <summary>
    /// Service registration and resolution, default implementations and decorators.
    /// </summary>
    [TestFixture]
    public class ServiceTests : Tests.UnitTests
    {
        public interface IClock { string Name { get; } }
        public class SystemClock : IClock { public string Name => "system"; }
        public interface ITimer { string Name { get; } }
        public class SystemTimer : ITimer { public string Name => "system"; }
        public class FixedTimer : ITimer { public string Name => "fixed"; }

        public interface IStore { string Get(); }
        public interface IStoreA : IStore { }
        public interface IStoreB : IStore { }
        public interface IStoreC : IStore { }
        public interface IStoreD : IStore { }
        public class MemoryStore : IStore, IStoreA, IStoreB, IStoreC, IStoreD { public string Get() => "memory"; }
        public class OtherStore : IStore, IStoreA, IStoreB, IStoreC, IStoreD { public string Get() => "other"; }

        public class CachedStore : AbstractDecorator<IStoreD, MemoryStore>, IStoreD
        {
            public string Get() => "cached " + Base.Get();
        }


        [Test]
        public void Resolve_ReturnsSharedInstanceOfRegisteredImplementation()
        {
            Service.Use<IClock, SystemClock>();

            var clock = Service.Resolve<IClock>();

            Assert.IsInstanceOf<SystemClock>(clock);
            Assert.AreSame(clock, Service.Resolve<IClock>());
        }


        [Test]
        public void Use_ReplacesImplementation_WhileDefaultRegistrationKeepsIt()
        {
            Service.Use<IStoreA, MemoryStore>();
            Service<IStoreA>.Use<OtherStore>(true, false);
            Assert.AreEqual("memory", Service.Resolve<IStoreA>().Get());

            Service.Use<IStoreA, OtherStore>();
            Assert.AreEqual("other", Service.Resolve<IStoreA>().Get());
        }


        [Test]
        public void StaticServiceWrapper_RegistersDefaultOnlyWhenNoneIsAvailable()
        {
            Assert.IsFalse(Service<IStoreB>.IsAvailable);
            Assert.AreEqual("memory", StaticServiceWrapper<IStoreB, MemoryStore>.Service.Get());

            Service.Use<IStoreC, OtherStore>();
            Assert.AreEqual("other", StaticServiceWrapper<IStoreC, MemoryStore>.Service.Get());
        }


        [Test]
        public void Implementation_CannotBeReplaced_WhenRegisteredAsFinal()
        {
            Service<ITimer>.Use<FixedTimer>(false, true);
            Service<ITimer>.Use<SystemTimer>(true, true);

            Assert.AreEqual("fixed", ObjectFactory<ITimer>.New().Name);
        }


        [Test]
        public void ChangeCreatedType_AfterUse_ThrowsUnlessAllowed()
        {
            ObjectFactory<MemoryStore>.New();
            AbstractObjectGenerator.AllowChangeAfterUsed = false;

            Assert.Throws<InvalidOperationException>(() => ObjectFactory<MemoryStore>.ChangeCreatedTypeTo(typeof(MemoryStore)));
        }


        [Test]
        public void UseDecorator_WrapsDefaultImplementation()
        {
            Interface<IStoreD>.UseDefaultImplementation<MemoryStore>();
            Interface<IStoreD>.UseDecorator<CachedStore>();

            var store = ObjectFactory<IStoreD>.New();

            Assert.AreEqual("cached memory", store.Get());
            Assert.IsInstanceOf<MemoryStore>(((CachedStore)store).As<MemoryStore>());
            Assert.AreSame(store, AbstractDecorator<IStoreD>.ConvertTo<CachedStore>(store));
        }
    }
}
