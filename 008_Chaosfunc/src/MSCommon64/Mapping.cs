namespace MSCommon64.Mapping
{
}
