/// <summary>
/// Acts as a momentary push switch with a single resistive cell between two nodes, and the cell is
/// in RunElectrics.Circuit only while the button is held. The mouse-down and mouse-up handlers set
/// isOn, lower or raise the handle child, and add or remove the cell. They are also called from the
/// trigger callbacks when the VR controller's collider touches the switch. The handlers share the
/// global Lab3D.isMouseCtrlButton flag: a press holds it until a release clears it. A press also
/// forces Lab3D.isFreeze, and a release restores it from savedFreeze.
/// </summary>
public class _KaiGuan_FuWei_S : ElectricsDevice {
    private bool isOn;
    private float resistance;
    private UnityEngine.GameObject gmeObjAnNiu000Handle;
    private bool savedFreeze;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit() {
        // The handle is resolved once here; the mouse handlers still check it for null before
        // moving it.
        this.gmeObjAnNiu000Handle = this.transform.Find((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39810)).gameObject;
        this.nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        this.nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        this.nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
        // The cell is not added here, so the switch starts open until a press adds it; resistance
        // keeps its default 0.
        this.cells = new Lab.Electrics.Kernel.CircuitCell[1];
        this.cells[0] = new Lab.Electrics.Kernel.CircuitCell(this.nodes[0], this.nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0f, this.resistance);
        // Uses the same name rule as the other switches: a prefix string plus the text after the
        // last separator in labObj.name, or the whole name when there is no separator.
        this.labObj.showName = (string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39844) + this.labObj.name.Substring(this.labObj.name.LastIndexOf((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15014)) + 1, this.labObj.name.Length - this.labObj.name.LastIndexOf((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15014)) - 1);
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
    private void OnMouseDownHandle(string flag) {
        // Nothing happens while a modal level is open, or while another press already holds
        // isMouseCtrlButton.
        if (Lab3D.iShowModalLevel > 0)
            return;
        if (Lab3D.isMouseCtrlButton)
            return;
        // The flag is claimed before the flag-string check, so a press with any other flag string
        // still blocks later presses until a mouse-up clears it.
        Lab3D.isMouseCtrlButton = true;
        if (!(flag == (string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36202)))
            return;
        Lab3D.isFreeze = true;
        this.isOn = true;
        if (this.gmeObjAnNiu000Handle != null) {
            UnityEngine.Vector3 localPosition = this.gmeObjAnNiu000Handle.transform.localPosition;
            // Lowers the button to local y 0.015 and keeps x and z; the release raises it back to
            // 0.02.
            this.gmeObjAnNiu000Handle.transform.localPosition = new UnityEngine.Vector3(localPosition.x, 0.015f, localPosition.z);
        }
        RunElectrics.Circuit.AddCell(this.cells[0]);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnMouseUpHandle(string flag) {
        if (Lab3D.iShowModalLevel > 0)
            return;
        // The shared flag is cleared before the flag check, so any release frees it even when the
        // flag string does not match.
        Lab3D.isMouseCtrlButton = false;
        if (!(flag == (string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36202)))
            return;
        Lab3D.isFreeze = this.savedFreeze;
        this.isOn = false;
        if (this.gmeObjAnNiu000Handle != null) {
            UnityEngine.Vector3 localPosition = this.gmeObjAnNiu000Handle.transform.localPosition;
            this.gmeObjAnNiu000Handle.transform.localPosition = new UnityEngine.Vector3(localPosition.x, 0.02f, localPosition.z);
        }
        // Removing the cell opens the circuit again as soon as the button is released.
        RunElectrics.Circuit.RemoveCell(this.cells[0]);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void XiuFu() {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Update() {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnTriggerStay(UnityEngine.Collider other) {
        // Only a collider whose name matches the VR controller object counts; any other collider
        // is ignored.
        if (!(ShowLine.VRcontroller_obj != null) || !(other.name == ShowLine.VRcontroller_obj.name))
            return;
        // OnTriggerStay fires on every physics step, but after the first call isMouseCtrlButton is
        // already set. Later calls therefore return early, and the cell is added once.
        this.OnMouseDownHandle((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36202));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnTriggerExit(UnityEngine.Collider other) {
        if (!(ShowLine.VRcontroller_obj != null) || !(other.name == ShowLine.VRcontroller_obj.name))
            return;
        // Leaving the trigger acts as a release: it clears the shared flag and removes the cell.
        this.OnMouseUpHandle((string) vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36202));
    }
}
