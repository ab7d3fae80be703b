/*
 * Copies values from the shared Lab3D.propertySets list into labObj by fixed position, then calls
 * PreparObjDatasForRun so the run data is prepared from the updated fields.
 */
using UnityEngine;
public partial class _AnHe_S : MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        int index = 0;
        // Slot 0 is skipped, showName reads slot 1, and the += 2 steps over slot 2.
        index++;

        labObj.showName = Lab3D.propertySets[index].strProperty; index += 2;

        labObj.intDates[0] = (int)Lab3D.propertySets[index].dProperty; index++;
        labObj.intDates[1] = (int)Lab3D.propertySets[index].dProperty; index++;
        labObj.intDates[2] = (int)Lab3D.propertySets[index].dProperty; index++;
        // The casts truncate toward zero; intDates[0] to [3] read slots 3 to 6, slot 7 is skipped,
        // so intDates[4] reads slot 8.
        labObj.intDates[3] = (int)Lab3D.propertySets[index].dProperty; index += 2;
        labObj.intDates[4] = (int)Lab3D.propertySets[index].dProperty; index++;
        labObj.intDates[5] = (int)Lab3D.propertySets[index].dProperty; index++;
        labObj.intDates[6] = (int)Lab3D.propertySets[index].dProperty; index++;
        labObj.intDates[7] = (int)Lab3D.propertySets[index].dProperty; index += 2;

        // Position reads slots 13 to 15 and rotation reads slots 17 to 19, so inserting a slot in
        // propertySets shifts every later field.
        labObj.x0 = Lab3D.propertySets[index].dProperty; index++;
        labObj.y0 = Lab3D.propertySets[index].dProperty; index++;
        labObj.z0 = Lab3D.propertySets[index].dProperty; index += 2;

        labObj.rx0 = Lab3D.propertySets[index].dProperty; index++;
        labObj.ry0 = Lab3D.propertySets[index].dProperty; index++;
        labObj.rz0 = Lab3D.propertySets[index].dProperty;

        PreparObjDatasForRun();
    }
}
