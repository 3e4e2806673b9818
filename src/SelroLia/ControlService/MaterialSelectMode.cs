/*
 * Int-backed modes with implicit values: All 0, Body 1, Coating 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.ControlService
{
	public enum MaterialSelectMode : int
	{
		All,
		Body,
		Coating
	}
}
