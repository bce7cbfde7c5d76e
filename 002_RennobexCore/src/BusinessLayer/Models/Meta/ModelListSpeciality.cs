/*
 * Holds one speciality id and name from the server's speciality list, and ToString returns the
 * name so the entry displays directly in lists.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
	public class ModelListSpeciality : Record
	{
		public ModelListSpeciality() : base(typeof(ModelListSpeciality))
		{
		}

		public ModelListSpeciality(Record columns) : base(typeof(ModelListSpeciality), columns)
		{
		}

		[Field(0)]
		public int SpecialityId { get; set; }

		[Field(1)]
		public string SpecialityName { get; set; }

		public override string ToString()
		{
			return string.Format(SpecialityName);
		}
	}
}
