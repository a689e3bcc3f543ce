// The namespace of the replicator's common library that the report tool imports without using a class of it.
namespace ReplicatorCommon { }
