/*
 * Declares an attribute, allowed once per element on any kind of target, that stores one
 * unvalidated name string.
 */
using System;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class NotifiesOnAttribute : Attribute
	{
		public string Name { get; set; }
		public NotifiesOnAttribute(string name)
		{
			Name = name;
		}
	}
}
