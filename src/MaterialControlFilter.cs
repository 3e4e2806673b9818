/*
 * Combinable filter flags; All is 6, Body 2 ORed with Coating 4.
 */
using System;
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	[Flags]
	public enum MaterialControlFilter : sbyte
	{
		None = 0,
		Body = 2,
		Coating = 4,
		All = 6
	}
}
