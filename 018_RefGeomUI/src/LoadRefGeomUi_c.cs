namespace RefGeomUI
{
    /// <summary>
    /// Loads this assembly with the other reference geometry modules (created by the preload coupler).
    /// </summary>
    public class LoadRefGeomUi_c
    {
        public LoadRefGeomUi_c()
        {
        }
    }
}
