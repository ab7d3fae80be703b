/// <summary>
/// Acts as a two-pole switch made of two separate resistive cells, on nodes 0–1 and nodes 2–3,
/// which are connected or disconnected together. The integer state is 0 for closed and any other
/// value for open, and it is stored in labObj's data lists together with resistance. InitCircuit
/// appends both values, and Start reads them back, sets the handle angle and reapplies the state.
/// AfterCircuitUpdate writes them back. TrunLaGan turns the lever angle into a state, and
/// OnStateChanged applies that state to RunElectrics.Circuit.
/// </summary>
public class _KaiGuan_SDDZ_S : ElectricsDevice {
    private int state;
    private float resistance;
    public UnityEngine.GameObject gmeHandle;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit() {
        // Start and AfterCircuitUpdate use index 0, so these must stay the first entries this
        // device adds.
        this.labObj.floatDates.Add(this.resistance);
        this.labObj.intDates.Add(this.state);
        this.nodes = new Lab.Electrics.Kernel.CircuitNode[4];
        this.nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        this.nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
        this.nodes[2] = new Lab.Electrics.Kernel.CircuitNode();
        this.nodes[3] = new Lab.Electrics.Kernel.CircuitNode();
        this.cells = new Lab.Electrics.Kernel.CircuitCell[2];
        this.cells[0] = new Lab.Electrics.Kernel.CircuitCell(this.nodes[0], this.nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0f, this.resistance);
        // The second cell shares no node with the first, so the two paths stay electrically
        // separate.
        this.cells[1] = new Lab.Electrics.Kernel.CircuitCell(this.nodes[2], this.nodes[3], Lab.Electrics.Kernel.CircuitCellType.R, 0f, this.resistance);
        // state defaults to 0, so both cells are added at creation.
        this.OnStateChanged();
        // The name rule is the same as in the other switches: when no separator is found,
        // LastIndexOf returns -1 and the whole name is kept.
        this.labObj.showName = (string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39856) + this.labObj.name.Substring(this.labObj.name.LastIndexOf((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15014)) + 1, this.labObj.name.Length - this.labObj.name.LastIndexOf((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15014)) - 1);
        this.labObj.isMenuEnable = true;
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
        // Loads the saved values and pushes the resistance into both cells' r and value before the
        // state is applied.
        this.resistance = this.labObj.floatDates[0];
        this.state = this.labObj.intDates[0];
        this.cells[0].r = this.resistance;
        this.cells[0].value = this.resistance;
        this.cells[1].r = this.resistance;
        this.cells[1].value = this.resistance;
        // State 0 puts the handle at 90°; any other value, including 1, gives 150°.
        if (this.state == 0)
            this.gmeHandle.transform.localEulerAngles = new UnityEngine.Vector3(0.0f, 0.0f, 90f);
        else
            this.gmeHandle.transform.localEulerAngles = new UnityEngine.Vector3(0.0f, 0.0f, 150f);
        // Reapplies the cells, because InitCircuit registered them for the default state.
        this.OnStateChanged();
        this.SetParamText();
        this.SetShowParam(this.isShowParam);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate() {
        // Keeps labObj's index-0 slots in step with the current values.
        this.labObj.floatDates[0] = this.resistance;
        this.labObj.intDates[0] = this.state;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void TrunLaGan(string flag, float angle) {
        // Example: angle 0.5 gives state 0 and both cells are added, while angle 0.8 gives state 1
        // and both cells are removed. Below the threshold, no position check is made.
        if ((double) angle < 0.737000000476837)
            this.state = 0;
        else
            this.state = 1;
        this.OnStateChanged();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnStateChanged() {
        // Both cells are added or removed together, so the two poles never differ in state.
        if (this.state == 0) {
            RunElectrics.Circuit.AddCell(this.cells[0]);
            RunElectrics.Circuit.AddCell(this.cells[1]);
        } else {
            RunElectrics.Circuit.RemoveCell(this.cells[0]);
            RunElectrics.Circuit.RemoveCell(this.cells[1]);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void XiuFu() {
    }
}
