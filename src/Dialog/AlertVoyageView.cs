namespace OceanView.Dialog
{
}
