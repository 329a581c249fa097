/*
 * Covers the CodeManager reflection helpers, ExceptionManager's two message formats and the
 * resource texts. CodeManager creates objects from assembly-qualified names and falls back to a
 * delegate when a name cannot be resolved. It returns an instance registered with ServiceLocator
 * instead of creating one. It runs the IInstanceItemFactory types named in an
 * InstanceItemCollection, passing each entry's context string along. It also reads and writes
 * members by name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zendenia.ExceptionHandling;
using Zendenia.Reflection;
using Zendenia.Resources;
using Zendenia.Services;

namespace Zendenia.Core.Tests
{
	public class CoreServicesTests
	{
		public interface IGreeting
		{
		}
		public class Greeting : IGreeting
		{
			/// <summary>
			/// The field is private to Greeting and is targeted by name through SetFieldValue
			/// below.
			/// </summary>
			private string _Suffix = "!";
			public string Text { get; set; }
			public override string ToString() { return Text + _Suffix; }
		}
		public class SpecialGreeting : Greeting
		{
		}
		public class GreetingFactory : IInstanceItemFactory<Greeting>
		{
			/// <summary>
			/// The context string from the item becomes the Text of a SpecialGreeting.
			/// </summary>
			public Task<Greeting> CreateAsync(string context)
			{
				return Task.FromResult<Greeting>(new SpecialGreeting { Text = context });
			}
		}

		[Fact]
		public async Task CodeManagerCreatesByNameAndThroughFactories()
		{
			var codeManager = new CodeManager(null);

			var created = codeManager.CreateInstance(typeof(SpecialGreeting).AssemblyQualifiedName);
			// The type name cannot be resolved, so the delegate's Greeting is returned.
			var fallback = (Greeting)codeManager.CreateInstance<IGreeting>(new[] { "No.Such.Type, Nowhere" }, () => new Greeting { Text = "default" });
			var registered = new Greeting { Text = "registered" };
			// Once an instance is registered for IGreeting, CreateInstance returns it rather than
			// creating the named type. ServiceLocator.Current is static and is set to null right
			// after use.
			ServiceLocator.Current.RegisterInstance(typeof(IGreeting), registered, true);
			var located = codeManager.CreateInstance<IGreeting>(new[] { typeof(SpecialGreeting).AssemblyQualifiedName });
			ServiceLocator.Current = null;
			var items = new InstanceItemCollection();
			items.Add(typeof(GreetingFactory).AssemblyQualifiedName, "hello");
			items.Add("No.Such.Factory, Nowhere", "lost");
			// The unresolvable factory leaves null in its slot, so the results stay in step with
			// the items.
			var fromFactories = (await codeManager.CreateInstancesAsync<Greeting>(items)).ToArray();

			Assert.IsType<SpecialGreeting>(created);
			Assert.Equal("default", fallback.Text);
			Assert.Same(registered, located);
			Assert.Equal("hello", fromFactories[0].Text);
			Assert.Null(fromFactories[1]);
			codeManager.SetPropertyValue(created, "hi", "Text");
			codeManager.SetFieldValue(created, "?", "_Suffix");
			Assert.Equal("hi", codeManager.GetPropertyValue(created, "Text"));
			// The expected "hi!" shows that _Suffix kept "!" after SetFieldValue. The field is
			// private to Greeting, while created is a SpecialGreeting.
			Assert.Equal("hi!", created.ToString());
		}

		[Fact]
		public void ExceptionsTurnIntoUserAndTechnicalText()
		{
			Exception exception;
			try
			{
				try { throw new InvalidOperationException("The file is locked."); }
				catch (Exception ex) { throw new ApplicationException("Saving failed.", ex); }
			}
			catch (Exception ex) { exception = ex; }
			var nl = Environment.NewLine;

			// User text lists each exception's message, then its inner messages, one per line,
			// with a blank line between exceptions. The AggregateException adds only its inner
			// "Second.".
			var user = new ExceptionManager(new UserExceptionProvider()).GetMessage(new[] { exception, new AggregateException(new Exception("Second.")) });
			// The system format puts each type name before its message and adds stack trace text,
			// which is why the test method's name appears in it.
			var technical = new ExceptionManager(new SystemExceptionProvider()).GetMessage(exception);

			Assert.Equal("Saving failed." + nl + "The file is locked." + nl + nl + "Second.", user);
			Assert.StartsWith("System.ApplicationException" + nl + "Saving failed." + nl, technical);
			Assert.Contains(nl + nl + "System.InvalidOperationException" + nl + "The file is locked." + nl, technical);
			Assert.Contains(nameof(ExceptionsTurnIntoUserAndTechnicalText), technical);
		}

		[Fact]
		public void ResourceTextsAreReadInTheCurrentUICulture()
		{
			var uiCulture = Thread.CurrentThread.CurrentUICulture;
			try
			{
				// Even under the fr-FR UI culture the English texts are expected. A key that does
				// not exist comes back as the key itself.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
				Assert.Equal("Do you want to save changes?", ResourceKeyManager.Current.SaveChangesMessage);
				Assert.Equal("OK", ResourceKeyManager.Current.OkOptionId);
				Assert.Equal("The data violates a constraint.", ResourceKeyManager.Current.ConstraintExceptionMessage);
				Assert.Equal("NoSuchKey", SystemContext.Current.ResourceManager.GetString("NoSuchKey"));
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = uiCulture;
			}
		}
	}
}
