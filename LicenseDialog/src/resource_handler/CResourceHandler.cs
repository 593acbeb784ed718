using System.Resources;

namespace resource_handler
{
	/// <summary>
	/// Hands out the texts of the resources that its creator gives it.
	/// </summary>
	public class CResourceHandler
	{
		private ResourceManager resources;

		public CResourceHandler(ResourceManager resources)
		{
			this.resources = resources;
		}

		public string GetString(string key)
		{
			// ResourceManager.GetString gives null for a key that is not found.
			return resources.GetString(key);
		}
	}
}
