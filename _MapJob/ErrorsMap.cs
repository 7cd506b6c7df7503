/*
 * Byte-sized result codes in which zero means success and every other value names one kind of
 * failure.
 */
#pragma warning disable 1591

namespace _MapJob {
	public enum ErrorsMap : byte {
		/// <summary>
		/// Because OK is zero, a default-initialized value reads as success.
		/// </summary>
		OK = 0,
		NoEsFileTrabajo = 1,
		NoEsFilePrescripcion = 2,
		NoOpenFile = 3,
		ErrorProcessDato = 4,
		ProblemTableDosisVsTablePolygone = 5,
		ProblemTablaDosis = 6,
		NoMatchTypeShape = 7,
		FalloCargaPoligonos = 8,
		ErrorAlCrearArchivos = 9,
	}
}
#pragma warning restore 1591
