// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: the host's context, which holds its sign-in.
namespace Zendenia.IdentityManager
{
	/// <summary>
	/// The host's process context.
	/// </summary>
	public class SystemContext
	{
		private static SystemContext _Current = new SystemContext();

		public static SystemContext Current
		{
			get { return _Current; }
			set { _Current = value; }
		}

		/// <summary>
		/// Gets or sets the host's authentication strategy; its current header is the signed-in administrator's.
		/// </summary>
		public Zendenia.Security.AuthenticationStrategyBase AuthenticationStrategy { get; set; } = new Zendenia.Security.AuthenticationStrategyBase(false);
	}
}
