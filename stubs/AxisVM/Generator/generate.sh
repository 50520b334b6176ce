#!/bin/sh
# Stand-in for the AxisVM application (a COM server that cannot run here): regenerates Standin/Standin.Generated.cs.
# Builds Interop.AxisVM, builds StandinGenerator.cs as a small program in a temporary folder, runs it
# under mono on the built Interop.AxisVM.dll. Run it after the interfaces in Interop.AxisVM change, then build stubs/AxisVM.
set -e
here=$(cd "$(dirname "$0")" && pwd)
repo=$(cd "$here/../../.." && pwd)
work=${TMPDIR:-/tmp}/axisvm-standin-generator
mkdir -p "$work/interop"
dotnet build "$repo/Interop.AxisVM/Interop.AxisVM.csproj" -nologo -v:q -clp:ErrorsOnly "-p:DefaultItemExcludes=**/obj/**" -o "$work/interop"
cat > "$work/gen.csproj" <<PROJ
<Project Sdk="Microsoft.NET.Sdk">
  <PropertyGroup>
    <OutputType>Exe</OutputType>
    <TargetFramework>net48</TargetFramework>
    <LangVersion>latest</LangVersion>
    <EnableDefaultCompileItems>false</EnableDefaultCompileItems>
    <DefineConstants>\$(DefineConstants);STANDIN_GENERATOR</DefineConstants>
  </PropertyGroup>
  <ItemGroup>
    <PackageReference Include="Microsoft.NETFramework.ReferenceAssemblies" Version="1.0.3" PrivateAssets="all" />
    <PackageReference Include="System.Reflection.Metadata" Version="5.0.0" />
    <Compile Include="$here/StandinGenerator.cs" />
  </ItemGroup>
</Project>
PROJ
dotnet build "$work/gen.csproj" -nologo -v:q -clp:ErrorsOnly -o "$work/bin"
mono "$work/bin/gen.exe" "$work/interop/Interop.AxisVM.dll" "$here/../Standin/Standin.Generated.cs"
