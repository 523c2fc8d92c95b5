/*
 * Lists component types belonging to one main system and sub system pair.
 */
using System.Collections.Generic;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
	public interface IComponentTypeGroup
	{
		string MainSystem { get; }
		string SubSystem { get; }
		IReadOnlyList<IComponentType> Types { get; }
	}
}
