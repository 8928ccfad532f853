namespace MiscData 
{
/// <summary>
/// The options that the program runs a file with, one field per option of the dialog.
/// </summary>
public struct ExecParams
{
  public bool help_conf;
  public bool lib_mode;
  public bool SupprIO;
  public bool debug;
  public int max_block_size;
  public int max_compile_time;
  public bool jci_aggressive_unwrap;
  
  /// <summary>
  /// Puts every option to its starting value: flags off, the two limits at 50000 and 5000.
  /// </summary>
  public void SetDefaults()
  {
    help_conf = false;
    lib_mode = false;
    SupprIO = false;
    debug = false;
    max_block_size = 50000;
    max_compile_time = 5000;
    jci_aggressive_unwrap = false;
  }
}

}
