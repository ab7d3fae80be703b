/// <summary>
/// Connects one of two resistive paths that share node 1: cells[0] joins nodes 0 and 1, and
/// cells[1] joins nodes 1 and 2. The integer state picks the path, and OnStateChanged is the only
/// place that adds cells to RunElectrics.Circuit or removes them. InitCircuit appends resistance
/// and state to labObj's data lists and builds the cells. Start reads the values back, sets the
/// handle rotation and reapplies the state. TrunLaGan recomputes the state from the lever, and
/// AfterCircuitUpdate writes both values back into the same slots.
/// </summary>
public class _KaiGuan_DDSZ_S : ElectricsDevice {
    public UnityEngine.GameObject gmeDao;
    private int state;
    private float resistance;
    public UnityEngine.GameObject gmeHandle;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit() {
        // Start reads index 0 of both lists back, so these Add calls must remain the first entries
        // this device puts in floatDates and intDates.
        this.labObj.floatDates.Add(this.resistance);
        this.labObj.intDates.Add(this.state);
        this.nodes = new Lab.Electrics.Kernel.CircuitNode[3];
        this.nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        this.nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
        this.nodes[2] = new Lab.Electrics.Kernel.CircuitNode();
        // Both cells are built with the field's current resistance, before any stored value is
        // loaded; Start later overwrites r and value from floatDates[0].
        this.cells = new Lab.Electrics.Kernel.CircuitCell[2];
        this.cells[0] = new Lab.Electrics.Kernel.CircuitCell(this.nodes[0], this.nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0f, this.resistance);
        this.cells[1] = new Lab.Electrics.Kernel.CircuitCell(this.nodes[1], this.nodes[2], Lab.Electrics.Kernel.CircuitCellType.R, 0f, this.resistance);
        // state is still 0 here unless set beforehand, so cells[1] is added and cells[0] removed.
        this.OnStateChanged();
        // The display name is the string from KX0HrYNeb(39794) followed by the part of labObj.name
        // after the last separator from KX0HrYNeb(15014). With no separator, LastIndexOf gives -1,
        // so Substring(0, Length) keeps the whole name.
        this.labObj.showName = (string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39794) + this.labObj.name.Substring(this.labObj.name.LastIndexOf((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15014)) + 1, this.labObj.name.Length - this.labObj.name.LastIndexOf((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15014)) - 1);
        this.labObj.isMenuEnable = true;
        // A one-entry menu placed at (30, 30), with its text and state set below.
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.menuPosition = new UnityEngine.Vector3(30f, 30f, 0.0f);
        this.labObj.labMenu.iCount = 1;
        this.labObj.labMenu.strMenu = new string[1];
        this.labObj.labMenu.iMenuState = new int[1];
        this.labObj.labMenu.isShowing = false;
        this.labObj.labMenu.strMenu[0] = (string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
        this.labObj.labMenu.iMenuState[0] = 2;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start() {
        base.Start();
        // Restores the stored resistance and position, and gives both paths the same resistance.
        this.resistance = this.labObj.floatDates[0];
        this.state = this.labObj.intDates[0];
        this.cells[0].r = this.resistance;
        this.cells[0].value = this.resistance;
        this.cells[1].r = this.resistance;
        this.cells[1].value = this.resistance;
        // The handle rotation follows the state: 0 gives 270°, 1 gives 150° and 3 gives 90°. Any
        // other value leaves the rotation unchanged.
        if (this.state != 0) {
            if (this.state != 1) {
                if (this.state == 3)
                    this.gmeHandle.transform.localEulerAngles = new UnityEngine.Vector3(0.0f, 0.0f, 90f);
            } else
                this.gmeHandle.transform.localEulerAngles = new UnityEngine.Vector3(0.0f, 0.0f, 150f);
        } else
            this.gmeHandle.transform.localEulerAngles = new UnityEngine.Vector3(0.0f, 0.0f, 270f);
        // Reapplies the cells for the restored state, because InitCircuit registered them for the
        // default state.
        this.OnStateChanged();
        this.SetParamText();
        this.SetShowParam(this.isShowParam);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate() {
        // Copies the current values into the index-0 slots that Start reads.
        this.labObj.floatDates[0] = this.resistance;
        this.labObj.intDates[0] = this.state;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void TrunLaGan(string flag, float angle) {
        // At or above 0.737 the state becomes 1, which OnStateChanged treats as open. Below that
        // threshold, the side of this object's local x axis that gmeDao lies on picks state 3 or
        // state 0. Example: angle 0.5 with gmeDao at local x = 0.02 gives state 3, so cells[0] is
        // added.
        if ((double) angle >= 0.737000000476837)
            this.state = 1;
        else if (this.gameObject.transform.InverseTransformPoint(this.gmeDao.transform.position).x > 0.0)
            this.state = 3;
        else
            this.state = 0;
        this.OnStateChanged();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnStateChanged() {
        // State 3 closes the nodes 0–1 path and opens the nodes 1–2 path, and state 0 does the
        // reverse. Every other state, including 1, removes both cells.
        if (this.state == 3) {
            RunElectrics.Circuit.AddCell(this.cells[0]);
            RunElectrics.Circuit.RemoveCell(this.cells[1]);
        } else if (this.state == 0) {
            RunElectrics.Circuit.AddCell(this.cells[1]);
            RunElectrics.Circuit.RemoveCell(this.cells[0]);
        } else {
            RunElectrics.Circuit.RemoveCell(this.cells);
        }
    }
}
