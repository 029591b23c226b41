/*
 * Scene component holding one effects flag, which starts switched on.
 */
using UnityEngine;

namespace Rooftop.Data
{
	public class Settings : MonoBehaviour
	{
		public bool effects = true;
	}
}
